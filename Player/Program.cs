/*
 * Drives the game from a text script: it builds the named scene, then turns each command line into
 * input state, messages to objects looked up by name, or a report on standard output. Names
 * resolve through the table that Scenes.Build fills, and Start hands Scenes.Build to the engine as
 * its level-loaded callback, so a command only reaches objects of the current level. Commands that
 * change input, objects or time end in a frame, and wait runs as many frames as its seconds cover.
 * Print, progress, unknown commands and failed lookups return with no frame, so they never advance
 * the game.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The host: builds the scene named by its argument, then runs one frame of 1/60 s after each
/// command that it reads.
/// </summary>
public static class Program
{
	const float FrameTime = 1f / 60f;
	/// <summary>
	/// Touch count reported with every touch; the fingers command sets it and each Start resets it
	/// to 1.
	/// </summary>
	static int fingers;

	public static void Main(string[] args)
	{
		// With no argument the menu intro is built, and commands come from standard input.
		Program.Run(args.Length > 0 ? args[0] : "MenuIntro", Console.In);
	}

	public static void Run(string scene, TextReader commands)
	{
		Program.Start(scene);
		for (string line = commands.ReadLine(); line != null; line = commands.ReadLine())
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped, so a script can hold comments; a
			// null read ends the script.
			if (line.Length > 0 && !line.StartsWith("#"))
				Program.Command(line);
		}
		Application.Quit();
	}

	public static void Start(string scene)
	{
		Program.fingers = 1;
		// Set before the load so the loaded level is built by Scenes.Build.
		Engine.LevelLoaded = new Action<string>(Scenes.Build);
		Application.LoadLevel(scene);
		// The load, then the scene's first frame.
		Engine.Frame(0f);
		Engine.Frame(Program.FrameTime);
	}

	public static void Command(string line)
	{
		// Only the first space splits, so an argument can itself hold spaces, as screen needs; a
		// bare word leaves the argument null.
		string[] words = line.Split(new char[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1] : null;
		GameObject target = null;
		switch (words[0])
		{
			case "down":
				Program.Touch(TouchPhase.Began, argument, "OnMouseDown");
				break;
			case "up":
				Program.Touch(TouchPhase.Ended, argument, "OnMouseUp");
				break;
			case "tap":
				target = Program.Find(argument);
				if (target == null)
					return;
				Program.Touch(TouchPhase.Began, argument, "OnMouseDown");
				Engine.Frame(Program.FrameTime);
				// The finger lifts from the object it went down on, even after a level load.
				Program.Touch(TouchPhase.Ended, null, null);
				target.SendMessage("OnMouseUp");
				break;
			case "enter":
			case "exit":
			case "drag":
				target = Program.Find(argument);
				if (target == null)
					return;
				// The pointer moves 8 pixels right first, so a drag after a down gives
				// BroadcastCollider a movement of 8, and each further drag another 8.
				Input.mousePosition = Input.mousePosition + new Vector3(8f, 0f, 0f);
				target.SendMessage(words[0] == "drag" ? "OnMouseDrag" : words[0] == "enter" ? "OnMouseEnter" : "OnMouseExit");
				break;
			case "fingers":
				Program.fingers = int.Parse(argument);
				break;
			case "type":
				Input.inputString = argument;
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse<KeyCode>(argument, out key))
				{
					Console.WriteLine("unknown key " + argument);
					return;
				}
				Input.keys.Add(key);
				break;
			case "wait":
				// The loop runs one frame fewer than the count and the last frame comes after the
				// switch: wait 0.5 gives round(0.5 × 60) = 30 frames in all, and anything under
				// 0.025 s still gives one.
				for (int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Program.FrameTime); frames > 1; frames--)
					Engine.Frame(Program.FrameTime);
				break;
			case "screen":
				// Width then height, as in screen 800 600.
				string[] size = argument.Split(' ');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
				break;
			case "open":
			case "close":
				target = Program.Find(argument);
				if (target == null)
					return;
				target.SetActive(words[0] == "open");
				break;
			case "gui":
				GUILayout.clicked = argument;
				break;
			case "print":
				// A named print reports that one object, active or not; without a name every
				// active object in the scene table is listed.
				if (argument != null)
				{
					target = Program.Find(argument);
					if (target != null)
						Program.Print(target);
					return;
				}
				foreach (GameObject gameObject in Scenes.objects.Values)
				{
					if (gameObject.activeInHierarchy)
						Program.Print(gameObject);
				}
				return;
			case "progress":
				Program.Progress();
				return;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
		// Reached only by commands that break, so each of them is followed by exactly one frame.
		Engine.Frame(Program.FrameTime);
	}

	static GameObject Find(string name)
	{
		GameObject found;
		// The != null test also turns away an object destroyed since the scene was built, because
		// engine equality treats it as null.
		if (name != null && Scenes.objects.TryGetValue(name, out found) && found != null)
			return found;
		Console.WriteLine("unknown object " + name);
		return null;
	}

	// A finger goes down or up: the touch, the mouse button, and the message to the object under it.
	static void Touch(TouchPhase phase, string name, string message)
	{
		Input.touchCount = Program.fingers;
		Input.touch.phase = phase;
		Input.mouseButtonDown = phase == TouchPhase.Began;
		// With no name only the input state changes, which tap uses to lift the finger before
		// messaging its saved target.
		if (name == null)
			return;
		GameObject target = Program.Find(name);
		if (target != null)
			target.SendMessage(message);
	}

	static void Print(GameObject target)
	{
		StringBuilder line = new StringBuilder();
		// Invariant culture keeps a point as the decimal sign, giving for example Backdrop
		// active=True pos=(0.00, 0.00) scale=1.00.
		line.AppendFormat(CultureInfo.InvariantCulture, "{0} active={1} pos=({2:0.00}, {3:0.00}) scale={4:0.00}", target.name, target.activeInHierarchy, target.transform.position.x, target.transform.position.y, target.transform.localScale.x);
		SpriteText text = target.GetComponent<SpriteText>();
		if (text != null)
			line.Append(" text=" + text.Text);
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.sprite != null)
			line.Append(" sprite=" + sprite.sprite.name);
		// GetComponent matches subclasses, so a SpriteRenderer reports here as well as under
		// sprite.
		if (target.renderer != null)
			line.AppendFormat(CultureInfo.InvariantCulture, " renderer={0} alpha={1:0.00}", target.renderer.enabled ? "shown" : "hidden", target.renderer.material.color.a);
		Console.WriteLine(line);
	}

	static void Progress()
	{
		// Reading Instance makes and loads a ProgressManager when the scene has none, so this
		// command can create one.
		ProgressManager progress = ProgressManager.Instance;
		string[] keys = progress.KeyCodes.ConvertAll<string>(delegate(int code) { return ((KeyCode)code).ToString(); }).ToArray();
		Console.WriteLine("language={0} forced={1} keys={2} difficulty={3} saved={4} last={5} mode={6} attack={7} cutscene={8} cheats={9} level={10}",
			progress.LanguageID, progress.LanguageForced, string.Join(",", keys), progress.Difficulty, progress.SaveDifficulty,
			progress.LastRunningState, progress.GetGameMode(), progress.AnyAttackUsed, progress.AnyCutsceneWatched, ProgressManager.cheats, Application.loadedLevelName);
	}
}
