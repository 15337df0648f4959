// Stand-in for the Unity player: the host program that the game runs in. It lays out the first scene the
// game expects (an object "main" carrying Main, an AudioSource and an AudioListener; a "Main Camera"), and
// again when the game loads level 0, and each level it loads later from its plain file (LayOutLevel),
// points Application's paths at the run folder, steps frames on a fixed clock (paced to real time, so downloads and
// the server's answers come in while the game runs) and reads typed commands from
// standard input, one a line, each printing what it did:
//   click <object path>        the press and click a touch would send (NGUI's UICamera); an object is named by
//                              its name or a path ending in it, "#n" after it for the n-th of that name
//                              (objects scaled to nothing, as a list's hidden template, can't be touched: "not
//                              clickable"); the
//                              path may also start at a shown frame's name
//   type <object path> <text>  sets the UIInput there; while the game has the on-screen keyboard open, types
//                              into that instead and finishes it
//   show <object path>         prints each active label, input and text mesh (the world's labels) under it (a frame's
//                              name stands for its root): its path there and its text; those under a scale of zero
//                              (NGUI's way to hide) are not drawn
//   hold <object path> <x> <y> <seconds>
//                              a touch held on the object, dragged by (x, y), for that long, then let go (a joystick:
//                              its OnPress and OnDrag)
//   tap <object path>          a finger put down where the object shows through the game's world camera, and
//                              lifted a frame later (the touches the game reads itself: Input.touches)
//   press <text>               presses the on-screen (immediate-mode GUI) button with that text, its line breaks as
//                              spaces, in the next OnGUI pass
//   show                       without an object: the texts the immediate-mode GUI's labels drew in the last pass
//   frames                     lists the frames shown
//   wait <seconds>             runs the game that long
//   fast <seconds>             runs that much game time as fast as the machine can, unpaced (a device whose clock
//                              runs ahead of real time, as a speed-up tool makes it)
//   background <seconds>       the game goes to the background (OnApplicationPause) for that long, no frames
//                              running, and comes back; on a phone it prints the local notifications the native
//                              side holds in the background and after
//   quit                       ends the game
// Each command is followed by half a second of frames. The end of the input quits.
// Started with "android [account]" it plays an Android phone (Application.platform) whose activity is the native
// SDK's stand-in (PlatformSDK), with that Google account on the phone (none without), its data in the run folder's
// "android" folder, which each start clears: a fresh install.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
	public const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "android")
			Android(args.Length > 1 ? args[1] : null);
		Start(AppContext.BaseDirectory);
		Run(0.5f);
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(Command(line));
			Run(0.5f);
		}
		PlayerLoop.Quit();
	}

	public static void Start(string runFolder)
	{
		Application.dataPath = runFolder;
		Application.streamingAssetsPath = Path.Combine(runFolder, "StreamingAssets");
		Application.persistentDataPath = Path.Combine(runFolder, Application.platform == RuntimePlatform.Android ? "android" : "persistent");
		if (Application.platform == RuntimePlatform.Android && Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerLoop.LevelLoader = (name, index) => { if (index == 0) Scene(); else LayOutLevel(name); };
		Scene();
	}

	// A phone: Android, its activity the native SDK's stand-in, with that Google account on it (null: none).
	public static void Android(string account)
	{
		Application.platform = RuntimePlatform.Android;
		PlatformSDK.Join(account);
	}

	// The first scene, laid out as the game's own scene file would.
	static void Scene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject main = new GameObject("main");
		main.AddComponent<AudioSource>();
		main.AddComponent<AudioListener>();
		main.AddComponent<Main>();
	}

	// A level the game loads from its bundle (Application.LoadLevel): its plain file StreamingAssets/<level>.prefab, when
	// there is one, holds the objects the game finds in the scene by name; each top object there becomes a root.
	static void LayOutLevel(string name)
	{
		if (!File.Exists(Path.Combine(Application.streamingAssetsPath, name + ".prefab")))
			return;
		AssetBundle bundle = AssetBundle.CreateFromFile(Path.Combine(Application.streamingAssetsPath, name + ".unity3d"));
		foreach (Transform top in ((GameObject)bundle.Load(name)).transform)
			UnityEngine.Object.Instantiate(top.gameObject).name = top.name;
		bundle.Unload(true);
	}

	public static void Run(float seconds)
	{
		for (float t = 0f; t < seconds && !PlayerLoop.QuitRequested; t += FrameTime)
		{
			PlayerLoop.Step(FrameTime);
			System.Threading.Thread.Sleep((int)(FrameTime * 1000f));
		}
	}

	public static string Command(string line)
	{
		string[] word = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		switch (word.Length > 0 ? word[0] : string.Empty)
		{
			case "press":
				string caption = line.Trim().Substring(5).Trim();
				GUI.Press(caption);
				PlayerLoop.Step(FrameTime);
				return (GUI.Pressed ? "pressed " : "no button ") + caption;
			case "show" when word.Length == 1:
				return string.Join("\n", GUI.Labels.Select(drawn => "GUI.Label: " + drawn));
			case "click":
				GameObject button = word.Length > 1 ? Find(word[1]) : null;
				if (button == null)
					return "no object " + (word.Length > 1 ? word[1] : string.Empty);
				return UICamera.Click(button) ? "clicked " + word[1] : "not clickable " + word[1];
			case "type":
				if (TouchScreenKeyboard.Type(word.Length > 2 ? word[2] : string.Empty))
					return "typed into the keyboard";
				GameObject field = word.Length > 1 ? Find(word[1]) : null;
				UIInput input = field != null ? field.GetComponent<UIInput>() : null;
				if (input == null)
					return "no input " + (word.Length > 1 ? word[1] : string.Empty);
				input.value = word.Length > 2 ? word[2] : string.Empty;
				return "typed into " + word[1];
			case "show":
				GameObject screen = word.Length > 1 ? Find(word[1]) : null;
				if (screen == null)
					return "no object " + (word.Length > 1 ? word[1] : string.Empty);
				return string.Join("\n", screen.GetComponentsInChildren<UILabel>().Where(label => label.enabled && Drawn(label.transform)).Select(label => PathUnder(screen, label) + ": " + label.text)
					.Concat(screen.GetComponentsInChildren<UIInput>().Select(input => PathUnder(screen, input) + ": " + input.value))
					.Concat(screen.GetComponentsInChildren<TextMesh>().Where(text => Drawn(text.transform)).Select(text => PathUnder(screen, text) + ": " + text.text)));
			case "hold":
				string[] hold = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				GameObject stick = hold.Length == 5 ? GameObject.Find(hold[1]) ?? Find(hold[1]) : null;
				float x, y, held;
				if (stick == null || !float.TryParse(hold[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
					|| !float.TryParse(hold[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y)
					|| !float.TryParse(hold[4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out held))
					return "hold needs an object, x, y and seconds";
				stick.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				stick.SendMessage("OnDrag", new Vector2(x, y), SendMessageOptions.DontRequireReceiver);
				Run(held);
				stick.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				return "held " + hold[1] + " at (" + hold[2] + ", " + hold[3] + ") for " + hold[4] + "s";
			case "background":
				float away;
				if (word.Length < 2 || !float.TryParse(word[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out away))
					return "background needs seconds";
				Pause(true);
				string before = Notifications();
				System.Threading.Thread.Sleep((int)(away * 1000f));
				Pause(false);
				return "in the background " + word[1] + "s" + before + "; back" + Notifications();
			case "tap":
				GameObject touched = word.Length > 1 ? Find(word[1]) : null;
				if (touched == null)
					return "no object " + (word.Length > 1 ? word[1] : string.Empty);
				Vector3 at = Seed.App.game.sceneMgr.sceneCamera.MainCamera.WorldToScreenPoint(touched.transform.position);
				foreach (TouchPhase phase in new TouchPhase[] { TouchPhase.Began, TouchPhase.Ended })
				{
					Input.touches = new Touch[] { new Touch { position = at, phase = phase } };
					PlayerLoop.Step(FrameTime);
				}
				Input.touches = new Touch[0];
				return "tapped " + word[1] + " at (" + (int)at.x + ", " + (int)at.y + ")";
			case "frames":
				return "frames: " + string.Join(", ", Seed.App.game.guiMgr.FrameDic.Where(pair => pair.Value.Active).Select(pair => pair.Key));
			case "wait":
				float seconds;
				if (word.Length < 2 || !float.TryParse(word[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
					return "wait needs seconds";
				Run(seconds);
				return "waited " + word[1] + "s";
			case "fast":
				float ahead;
				if (word.Length < 2 || !float.TryParse(word[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ahead))
					return "fast needs seconds";
				for (float t = 0f; t < ahead && !PlayerLoop.QuitRequested; t += FrameTime)
					PlayerLoop.Step(FrameTime);
				return "ran " + word[1] + "s fast";
			case "quit":
				Application.Quit();
				return "quit";
			default:
				return "unknown command: " + line;
		}
	}

	static void Pause(bool paused)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("OnApplicationPause", paused, SendMessageOptions.DontRequireReceiver);
	}

	static string Notifications()
	{
		return Application.platform == RuntimePlatform.Android ? ", notifications held: " + string.Join(", ", PlatformSDK.currentActivity.Notifications) : string.Empty;
	}

	// The object a touch reaches by that name, or path ending in it ("a/b": b under a; a path's first name may be a
	// shown frame's, standing for its root): the first active one not scaled to nothing (a list's hidden template is),
	// or with "#n" appended the n-th of them (unless an object bears the whole name: pooled objects are named "name#count");
	// where each of that name is scaled to nothing, the first of them (which a touch can't reach).
	static GameObject Find(string path)
	{
		int n, hash = path.LastIndexOf('#');
		GameObject found = Nth(path, 1, true);
		if (found == null && hash > 0 && int.TryParse(path.Substring(hash + 1), out n))
			found = Nth(path.Substring(0, hash), n, true);
		return found ?? Nth(path, 1, false);
	}

	static GameObject Nth(string path, int n, bool drawn)
	{
		string[] parts = path.Split('/');
		Seed.GUIFrame frame;
		GameObject root = Seed.App.game.guiMgr.FrameDic.TryGetValue(parts[0], out frame) && frame.Active ? frame.Root : null;
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			bool found = true;
			Transform t = go.transform;
			for (int i = parts.Length - 1; found && i >= 0; i--, t = t.parent)
				found = t != null && (t.name == parts[i] || i == 0 && t.gameObject == root);
			if (found && (!drawn || Drawn(go.transform)) && --n == 0)
				return go;
		}
		return null;
	}

	static bool Drawn(Transform t)
	{
		for (; t != null; t = t.parent)
			if (t.localScale == Vector3.zero)
				return false;
		return true;
	}

	// "a/b/c" from the object down to the component's object.
	static string PathUnder(GameObject top, Component part)
	{
		string path = part.name;
		for (Transform t = part.transform == top.transform ? null : part.transform.parent; t != null && t != top.transform; t = t.parent)
			path = t.name + "/" + path;
		return path;
	}
}
