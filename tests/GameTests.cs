using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the scene and the clock in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static void Load(string scene) {
		Application.LoadLevel(scene);
		Program.Build(scene);
	}
	/// <summary>
	/// Both star arrays are cleared first, since they are static and earlier tests fill them. After
	/// that, world 1 has only level 1 won, with 3 stars, and world 2 has only level 7 won, with 1.
	/// </summary>
	static GameObject Menu(int world) {
		Array.Clear(GameManager.levelStars);
		Array.Clear(GameManager.levelStars2);
		GameManager.levelStars[0] = 3;
		GameManager.levelStars2[6] = 1;
		Program.world = world;
		Load("Menu");
		return GameObject.Find("Camera");
	}
	static void Swipe(GameObject camera, SwipeDirection direction) {
		camera.SendMessage("On_SwipeEnd", new Gesture { swipe = direction });
	}
	static void Tap(GameObject camera, string path) {
		camera.SendMessage("On_TouchStart", new Gesture { pickObject = path == null ? null : GameObject.Find(path) });
	}
	static string Text(string path = "text") {
		return GameObject.Find(path).GetComponent<EasyFontTextMesh>().Text;
	}
	/// <summary>
	/// Find looks up by name, so this works because the Finish and Respawn objects carry names
	/// equal to their tags.
	/// </summary>
	static void Touch(string tag) {
		GameObject.Find("Player").SendMessage("OnTriggerEnter", GameObject.Find(tag).GetComponent<Collider>());
	}

	[Fact]
	public void WorldOneMenuLaysOutFortyButtons() {
		Menu(1);
		// Button 7 is 14 to the right of and 15 below button 1, and button 40 lies on button 7's
		// row, 312 further right.
		Assert.Equal(new Vector3(-30, 21, 0), GameObject.Find("1").transform.position);
		Assert.Equal(new Vector3(-16, 6, 0), GameObject.Find("7").transform.position);
		Assert.Equal(new Vector3(296, 6, 0), GameObject.Find("40").transform.position);
		Assert.Equal("1", Text("1/A_LevelText"));
		Assert.Null(GameObject.Find("1/Locked"));
		Assert.NotNull(GameObject.Find("1/Stars"));
		Assert.Null(GameObject.Find("7/A_LevelText"));
		Assert.Null(GameObject.Find("7/Stars"));
		Assert.NotNull(GameObject.Find("7/Locked"));
		Assert.Null(GameObject.Find("Camera/gauche"));
		Assert.NotNull(GameObject.Find("Camera/droite"));
	}

	[Fact]
	public void SwipesAndArrowsPageWithinTheEnds() {
		GameObject camera = Menu(1);
		Swipe(camera, SwipeDirection.Right);
		Time.Advance(1);
		Assert.Equal(0, camera.transform.position.x);
		// The right swipe and the arrow tap come while the left move is half done, yet a second
		// after the left swipe the camera is at 90.
		Swipe(camera, SwipeDirection.Left);
		Time.Advance(0.5f);
		Swipe(camera, SwipeDirection.Right);
		Tap(camera, "Camera/gauche");
		Time.Advance(0.5f);
		Assert.Equal(90, camera.transform.position.x);
		Assert.NotNull(GameObject.Find("Camera/gauche"));
		Assert.Null(GameObject.Find("Camera/droite"));
		// At 90 the right arrow is hidden and a left swipe does nothing, so 90 is the last page.
		Swipe(camera, SwipeDirection.Left);
		Time.Advance(1);
		Assert.Equal(90, camera.transform.position.x);
		Tap(camera, "Camera/gauche");
		Time.Advance(1);
		Assert.Equal(0, camera.transform.position.x);
		Assert.Null(GameObject.Find("Camera/gauche"));
		Tap(camera, "Camera/droite");
		Time.Advance(1);
		Assert.Equal(90, camera.transform.position.x);
		Swipe(camera, SwipeDirection.Right);
		Time.Advance(1);
		Assert.Equal(0, camera.transform.position.x);
	}

	[Fact]
	public void TapOnALevelLoadsIt() {
		GameObject camera = Menu(1);
		GameManager.inlevel = 0;
		Tap(camera, null);
		Assert.Equal("Menu", Application.loadedLevelName);
		// The picked object is the child named 13 inside button 13; the tap records level 13,
		// moves the camera to -5000 and loads level13 at once.
		Tap(camera, "13/13");
		Assert.Equal(13, GameManager.inlevel);
		Assert.Equal(-5000, camera.transform.position.x);
		Assert.Equal("level13", Application.loadedLevelName);
	}

	[Fact]
	public void WorldTwoMenuReadsItsStarsPagesAndLoadsItsLevels() {
		GameObject camera = Menu(2);
		Assert.Null(GameObject.Find("1/A_LevelText"));
		Assert.NotNull(GameObject.Find("7/A_LevelText"));
		Swipe(camera, SwipeDirection.Left);
		Time.Advance(1);
		Assert.Equal(90, camera.transform.position.x);
		Tap(camera, "7/7");
		Assert.Equal("Nlevel7", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCountsIn() {
		Load("level1");
		// Timings count from the load: no text at 0.5 s, GO! at 1 s, empty by 2 s.
		Time.Advance(0.5f);
		Assert.Null(Text());
		Time.Advance(0.5f);
		Assert.Equal("GO!", Text());
		Time.Advance(1);
		Assert.Equal("", Text());
	}

	[Fact]
	public void FinishEndsTheLevelAndACrashAfterItIsIgnored() {
		Load("level1");
		Time.Advance(1);
		// With the finish touched at 1 s, the text is empty at 2.5 s and Good Game ! at 3 s, and
		// the menu loads between 4 and 4.5 s.
		Touch("Finish");
		Time.Advance(1.5f);
		Assert.Equal("", Text());
		Time.Advance(0.5f);
		Assert.Equal("Good Game !", Text());
		Touch("Respawn");
		Assert.Equal("Good Game !", Text());
		Time.Advance(1);
		Assert.Equal("level1", Application.loadedLevelName);
		Time.Advance(0.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CrashEndsTheLevel() {
		Load("level1");
		// A crash at load time shows Crash ! at once, Good Game ! by 1.5 s and the menu by 3 s.
		Touch("Respawn");
		Assert.Equal("Crash !", Text());
		Time.Advance(1.5f);
		Assert.Equal("Good Game !", Text());
		Time.Advance(1.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void KeptObjectOutlivesASceneLoad() {
		Menu(1);
		GameObject kept = GameObject.Find("dontdestroy");
		Assert.NotNull(kept);
		Load("level1");
		Assert.Same(kept, GameObject.Find("dontdestroy"));
		Assert.Null(GameObject.Find("Camera"));
	}
}
