// What the game keeps between its scenes, read by the menus.
public class GameManager {
	// Stars won in each of the forty levels of worlds 1 and 2 (0: not won yet).
	public static int[] levelStars = new int[40];
	public static int[] levelStars2 = new int[40];
	// The level being played.
	public static int inlevel;
}
