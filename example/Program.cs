// The example: it plays the engine's part for the game's scripts. It holds the level list (the
// engine's build list) and builds each level's objects, scripts and tk2d buttons with blank
// placeholder sprites, runs the frames at a fixed step as the Android player, and passes on the
// user's commands, one a line on standard input: load N, click NAME, key Escape, wait S. After each
// command it prints the screen: a line for each active object.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example {
	/// <summary>
	/// Seconds per frame: a wait of S seconds runs S / Step frames, so wait 2.2 runs 110 frames and
	/// wait 0.4 runs 20.
	/// </summary>
	const float Step = 0.02f;
	static readonly tk2dSpriteCollectionData sprites = new tk2dSpriteCollectionData ();
	static readonly tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip { duration = 1 };
	/// <summary>
	/// The script object of the level being built; Button aims each button at it, so a builder must
	/// set it before its first Button call.
	/// </summary>
	static GameObject script;

	static Example () {
		// Invariant culture, so float.Parse reads "2.2" and Print writes a point whatever the
		// machine's culture.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.platform = RuntimePlatform.Android;
		// The same 960x640 as the design size in Utils, so getX and getY hand back their argument
		// unchanged.
		Screen.width = 960;
		Screen.height = 640;
		// Four fixed names, then six for each n from 0 to 15: 100 names, with bg at id 3. Only the
		// stick_ names have no brackets.
		sprites.spriteNames = new [] { "dlg box", "cross", "blank", "bg" }.Concat (Enumerable.Range (0, 16).SelectMany (n => new [] {
			"flag (" + n + ")", "flag_ (" + n + ")", "stick (" + n + ")", "stick_" + n, "ball_1_ (" + n + ")", "ball_2_ (" + n + ")" })).ToArray ();
		// bg is 9.6 by 6.4 units, the whole screen at the camera's 100 pixels a unit; every other
		// sprite is 0.6 square.
		sprites.spriteSizes = sprites.spriteNames.Select (n => n == "bg" ? new Vector2 (9.6f, 6.4f) : new Vector2 (0.6f, 0.6f)).ToArray ();
		// Only registers builders; nothing is made until a load. Indexes 1 to 5 get no entry, so
		// loading one throws in Engine.Frame's dictionary lookup.
		Level (0, Splash);
		Level (6, BallStyle);
		Level (7, Cutting);
		Level (8, Colour);
		Level (9, Store);
		Level (10, Accessories);
	}

	public static void Main () {
		// Starts with load 0 so the first screen prints before any input; stops when ReadLine
		// returns null at end of input.
		for (string line = "load 0"; line != null; line = Console.ReadLine ()) {
			Run (line);
			Print ();
		}
	}

	public static void Run (string line) {
		// At most two parts, so "click Background part 0" gives the name "Background part 0". An
		// empty or unknown command matches no case and only reprints.
		string[] words = line.Trim ().Split (new [] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "load":
			// LoadLevel only records the index: the first frame ends by removing the old level and
			// building the new one, the second runs the new scripts' Start and first Update.
			Application.LoadLevel (int.Parse (arg));
			Frames (2);
			break;
		case "click":
			GameObject target = GameObject.Find (arg);
			if (target == null) {
				Console.WriteLine ("no active object " + arg);
				break;
			}
			// With the camera at the origin and 100 pixels a unit, an object at (-3, 1.5) is
			// pressed at (180, 470).
			Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
			Input.mouseHeld = true;
			// Held one frame; after release the next frame sees GetMouseButtonUp, which is when
			// tk2dButton sends its message.
			Frames (1);
			Input.mouseHeld = false;
			// Two frames: a level load asked for by that message is built at the end of the first
			// and started in the second.
			Frames (2);
			break;
		case "key":
			// Enum.Parse throws for any name but Escape. No frame follows the key, so a level it
			// loads is built but its Start waits for the next command.
			KeyCode key = (KeyCode)Enum.Parse (typeof(KeyCode), arg);
			Input.heldKeys.Add (key);
			Frames (1);
			Input.heldKeys.Remove (key);
			break;
		case "wait":
			Frames ((int)Math.Round (float.Parse (arg) / Step));
			break;
		}
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame (Step);
		}
	}

	public static string SpriteName (GameObject o) {
		tk2dSprite sprite = o.GetComponent<tk2dSprite> ();
		return sprite == null ? null : sprite.Collection.spriteNames [sprite.spriteId];
	}

	/// <summary>
	/// One line per active object in creation order; an unturned object at (-3, 1.5), scale 1,
	/// showing blank prints: Ss_RollerOne -3 1.5 1 0 "blank".
	/// </summary>
	static void Print () {
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			Transform t = o.transform;
			tk2dSpriteAnimator animator = o.GetComponent<tk2dSpriteAnimator> ();
			string sprite = SpriteName (o);
			bool playing = (o.audio != null && o.audio.isPlaying) || (animator != null && animator.Playing);
			Console.WriteLine ("{0} {1:0.###} {2:0.###} {3:0.###} {4:0.###}{5}{6}", o.name, t.position.x, t.position.y, t.localScale.x, t.eulerAngles.z,
				sprite == null ? "" : " \"" + sprite + "\"", playing ? " playing" : "");
		}
	}

	/// <summary>Each level has its camera, then the objects that its scripts look up.</summary>
	static void Level (int index, Action build) {
		// Runs inside Engine.Frame after the old level's objects are removed; the camera comes
		// first so Camera.main finds it when Button reads it.
		Engine.levels [index] = () => {
			Console.WriteLine ("level " + index);
			Make ("Main Camera", 0, 0, null, typeof(Camera), typeof(tk2dCamera)).GetComponent<Camera> ().orthographicSize = 3.2f;
			build ();
		};
	}

	/// <summary>
	/// The sprite goes on first: its Awake adds the tk2dSpriteMesh renderer, so later components,
	/// whose Awake runs as each is added, already find a renderer.
	/// </summary>
	static GameObject Make (string name, float x, float y, string sprite, params Type[] components) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y);
		if (sprite != null) {
			tk2dSprite s = o.AddComponent<tk2dSprite> ();
			s.Collection = sprites;
			s.SetSprite (sprites.GetSpriteIdByName (sprite));
		}
		foreach (Type component in components) {
			o.AddComponent (component);
		}
		return o;
	}

	/// <summary>A tk2dButton that sends its message to the screen's script object.</summary>
	static GameObject Button (string name, float x, float y, string message, params Type[] components) {
		GameObject o = Make (name, x, y, "blank", components);
		tk2dButton button = o.AddComponent<tk2dButton> ();
		button.viewCamera = Camera.main;
		button.targetObject = script;
		button.messageNameTU = message;
		return o;
	}

	static void Splash () {
		script = Make ("Splash", 0, 0, null, typeof(Splash));
		Make ("Sp_Player", -3, 0, "blank", typeof(tk2dSpriteAnimator)).GetComponent<tk2dSpriteAnimator> ().DefaultClip = clip;
		Make ("Sp_Football", 0, 0, "ball_1_ (1)");
		Make ("Brokenscreen", 0, 0, "blank");
		Make ("Play", 6, 0.58f, "blank", typeof(ButtonEffect));
		Make ("MoreFun", -6, -1.2f, "blank", typeof(ButtonEffect));
		Make ("Forward", 0, 0, null, typeof(AudioSource));
		GameObject bgSound = Make ("BgSound", 0, 0, null, typeof(AudioSource));
		// Started before BgSoundController is added, so the controller's Awake sees it playing.
		bgSound.audio.Play ();
		bgSound.AddComponent<BgSoundController> ();
		GameObject background = Make ("Background", 0, 0, null, typeof(ScrollingScript));
		background.GetComponent<ScrollingScript> ().isLooping = true;
		for (int i = 0; i < 3; i++) {
			// Each part a screen wide, 9.6 units after the last; parenting keeps the world
			// position, so the parts move with Background.
			Make ("Background part " + i, 9.6f * i, 0, "bg").transform.parent = background.transform;
		}
	}

	static void BallStyle () {
		script = Make ("SelectionScene", 0, 0, null, typeof(SelectionScene));
		Button ("Ss_RollerOne", -3, 1.5f, "RollerFirstUp", typeof(tk2dSpriteAnimator));
		Button ("Ss_RollerTwo", 3, 1.5f, "RollerSecondUp", typeof(tk2dSpriteAnimator));
		Button ("Ss_Wal", 0, 2, "HandleUp", typeof(tk2dSpriteAnimator));
		Button ("Ss_BtnOneBg", -2, -1.5f, "FirstSelected", typeof(tk2dSpriteAnimator));
		Button ("Ss_BtnTwoBg", 2, -1.5f, "SecondSelected", typeof(tk2dSpriteAnimator));
		foreach (tk2dSpriteAnimator animator in Engine.objects.Select (o => o.GetComponent<tk2dSpriteAnimator> ()).Where (a => a != null)) {
			animator.DefaultClip = clip;
		}
	}

	static void Cutting () {
		script = Make ("Cutting", 0, 0, null, typeof(CuttingScript));
		Make ("LeatherParticle", 0, 0, null, typeof(ParticleSystem), typeof(Renderer));
		Make ("FootballFirst", 0, 0, "ball_1_ (1)");
		Make ("FootballSecond", 0, 0, "ball_2_ (1)");
	}

	static void Colour () {
		script = Make ("ColorSelection", 0, 0, null, typeof(ColorSelectionMainScript), typeof(ColorSelectionDialog));
		ColorSelectionDialog dialog = script.GetComponent<ColorSelectionDialog> ();
		dialog.collection = sprites;
		dialog.sortOrder = 10;
	}

	static void Store () {
		script = Make ("Store", 0, 0, null, typeof(SSTouchScript), typeof(StoreSound));
		Make ("StoreSound", 0, 0, null, typeof(AudioSource));
		Button ("Back", -4, 2.6f, "backButton");
		Button ("Cross", 4, 2.6f, "CrossButtonUp");
	}

	static void Accessories () {
		script = Make ("Accessories", 0, 0, null, typeof(Accessories), typeof(ASFirstDialog));
		ASFirstDialog dialog = script.GetComponent<ASFirstDialog> ();
		dialog.collection = sprites;
		dialog.sortOrder = 10;
		Button ("BtnFlag", -3.5f, -2.6f, "OnFlagButtonUp");
		Button ("BtnSticker", -1.5f, -2.6f, "OnStickerButtonUp");
		Button ("BtnFwd", 3.5f, -2.6f, "ButtonNext");
		Button ("BtnBack", -4.2f, 2.6f, "ButtonBack");
		Make ("A_Flag", 3.8f, 0.5f, "blank");
		Make ("A_Sticker", 3.8f, -0.5f, "blank");
		// Both balls start at the centre; the tests expect only the chosen one to stay active.
		Make ("A_Football_1", 0, 0, "blank");
		Make ("A_Football_2", 0, 0, "blank");
	}
}
