// The host's part, which Unity plays in the game: it builds each scene as it is loaded, hands the
// typed gestures and contacts to the scripts and moves the clock on.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Picks both the menu script Build adds and the star array Main fills: 1 means world 1, and
	/// any other value means world 2.
	/// </summary>
	public static int world = 1;
	/// <summary>
	/// Set on the first Build and never cleared, so the object is made only once, even if a later
	/// LoadLevel drops it from the scene.
	/// </summary>
	static GameObject kept;

	// Builds the scene named, as its scene file would, then starts its script.
	public static void Build(string scene) {
		if (kept == null) {
			kept = new GameObject("dontdestroy");
			// AddComponent here calls no script method, so Awake, and Start below, are called by
			// hand.
			kept.AddComponent<dontdestroy>().Awake();
		}
		if (scene == "Menu") {
			GameObject camera = new GameObject("Camera");
			Child("gauche", camera);
			Child("droite", camera);
			GameObject button = new GameObject("BtContainer");
			Child("BtBase", button);
			Child("Locked", button);
			Child("Stars", button);
			Child("A_LevelText", button).AddComponent<EasyFontTextMesh>();
			// Registering the button takes it out of the scene, so Find never returns this
			// template itself.
			Resources.Add("BtContainer", button);
			if (world == 1) camera.AddComponent<MenuCreator>().Start();
			else camera.AddComponent<MenuCreator1>().Start();
		} else {
			new GameObject("text").AddComponent<EasyFontTextMesh>();
			// Each gets a Collider because the touch command and the tests' Touch pass that
			// component to the player's OnTriggerEnter.
			new GameObject("Finish") { tag = "Finish" }.AddComponent<Collider>();
			new GameObject("Respawn") { tag = "Respawn" }.AddComponent<Collider>();
			new GameObject("Player").AddComponent<hit>().Start();
		}
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// Arguments: the world (1 or 2), then the stars won in its levels 1, 2, 3, ...
	public static void Main(string[] args) {
		world = int.Parse(args[0]);
		// Value i goes to index i - 1, so level 1 is index 0; a forty-first value throws.
		for (int i = 1; i < args.Length; i++) (world == 1 ? GameManager.levelStars : GameManager.levelStars2)[i - 1] = int.Parse(args[i]);
		// LoadLevel only empties the scene and sets the name; the loop below builds it on its
		// first pass.
		Application.LoadLevel("Menu");
		string built = null;
		// Starting with an empty line lets the first pass run no command but still build and print
		// the menu; the loop ends when input ends.
		for (string line = ""; line != null; line = Console.ReadLine()) {
			string[] words = line.Split(' ');
			if (words[0] == "swipe") GameObject.Find("Camera")?.SendMessage("On_SwipeEnd", new Gesture { swipe = Enum.Parse<SwipeDirection>(words[1]) });
			if (words[0] == "tap") GameObject.Find("Camera")?.SendMessage("On_TouchStart", new Gesture { pickObject = words.Length > 1 ? GameObject.Find(words[1]) : null });
			// The named object must exist and be active, or Find returns null and GetComponent
			// throws.
			if (words[0] == "touch") GameObject.Find("Player")?.SendMessage("OnTriggerEnter", GameObject.Find(words[1]).GetComponent<Collider>());
			if (words[0] == "wait") Time.Advance(float.Parse(words[1]));
			// A command above may have loaded another scene, by a tap or by a routine that the
			// wait resumed, so it is built right after that command.
			if (built != Application.loadedLevelName) {
				built = Application.loadedLevelName;
				Build(built);
				Console.WriteLine("scene " + built + ": inlevel " + GameManager.inlevel + ", dontdestroy object kept: " + (GameObject.Find("dontdestroy") != null));
				for (int n = 1; built == "Menu" && n <= 40; n++)
					Console.WriteLine("button " + n + " at " + GameObject.Find("" + n).transform.position + ": " + (GameObject.Find(n + "/A_LevelText") != null ? "number" : "chest"));
			}
			if (built == "Menu") Console.WriteLine("camera at " + GameObject.Find("Camera").transform.position + ", gauche shown: " + (GameObject.Find("Camera/gauche") != null) + ", droite shown: " + (GameObject.Find("Camera/droite") != null));
			else Console.WriteLine("text: \"" + GameObject.Find("text").GetComponent<EasyFontTextMesh>().Text + "\"");
		}
	}
}
