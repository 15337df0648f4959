// Stand-in for the Unity player: the host program that the game runs in. It lays out the first scene the
// game expects (an object "main" carrying Main, an AudioSource and an AudioListener; a "Main Camera"), and
// again when the game loads level 0, points Application's paths at the run folder, steps frames on a fixed
// clock (paced to real time, so downloads and the server's answers come in while the game runs) and reads
// typed commands from standard input, one a line, each printing what it did:
//   click <object path>        the press and click a touch would send (NGUI's UICamera)
//   type <object path> <text>  sets the UIInput there; while the game has the on-screen keyboard open, types
//                              into that instead and finishes it
//   show <object path>         prints each active label and input under it (a frame's name stands for its root):
//                              its path there and its text
//   frames                     lists the frames shown
//   wait <seconds>             runs the game that long
//   quit                       ends the game
// Each command is followed by half a second of frames. The end of the input quits.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
	public const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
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
		Application.persistentDataPath = Path.Combine(runFolder, "persistent");
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerLoop.LevelLoader = (name, index) => { if (index == 0) Scene(); };
		Scene();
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
			case "click":
				GameObject button = word.Length > 1 ? GameObject.Find(word[1]) : null;
				if (button == null)
					return "no object " + (word.Length > 1 ? word[1] : string.Empty);
				return UICamera.Click(button) ? "clicked " + word[1] : "not clickable " + word[1];
			case "type":
				if (TouchScreenKeyboard.Type(word.Length > 2 ? word[2] : string.Empty))
					return "typed into the keyboard";
				GameObject field = word.Length > 1 ? GameObject.Find(word[1]) : null;
				UIInput input = field != null ? field.GetComponent<UIInput>() : null;
				if (input == null)
					return "no input " + (word.Length > 1 ? word[1] : string.Empty);
				input.value = word.Length > 2 ? word[2] : string.Empty;
				return "typed into " + word[1];
			case "show":
				GameObject screen = word.Length > 1 ? GameObject.Find(word[1]) : null;
				Seed.GUIFrame frame;
				if (screen == null && word.Length > 1 && Seed.App.game.guiMgr.FrameDic.TryGetValue(word[1], out frame) && frame.Active)
					screen = frame.Root;
				if (screen == null)
					return "no object " + (word.Length > 1 ? word[1] : string.Empty);
				return string.Join("\n", screen.GetComponentsInChildren<UILabel>().Where(label => label.enabled).Select(label => PathUnder(screen, label) + ": " + label.text)
					.Concat(screen.GetComponentsInChildren<UIInput>().Select(input => PathUnder(screen, input) + ": " + input.value)));
			case "frames":
				return "frames: " + string.Join(", ", Seed.App.game.guiMgr.FrameDic.Where(pair => pair.Value.Active).Select(pair => pair.Key));
			case "wait":
				float seconds;
				if (word.Length < 2 || !float.TryParse(word[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
					return "wait needs seconds";
				Run(seconds);
				return "waited " + word[1] + "s";
			case "quit":
				Application.Quit();
				return "quit";
			default:
				return "unknown command: " + line;
		}
	}

	// "a/b/c" from the object down to the component's object.
	static string PathUnder(GameObject top, Component part)
	{
		string path = part.name;
		for (Transform t = part.transform.parent; t != null && t != top.transform; t = t.parent)
			path = t.name + "/" + path;
		return path;
	}
}
