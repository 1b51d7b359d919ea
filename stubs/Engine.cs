// Stand-in for the Unity engine: the frame loop that the host runs, time, screen, input, logging
// and the application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal float resumeAt;
			internal int frame;

			// yield return null or 0 waits for the next frame; WaitForSeconds until that much time passed.
			internal void Step()
			{
				this.frame = Engine.frameCount;
				if (!this.routine.MoveNext())
				{
					Engine.routines.Remove(this);
					return;
				}
				WaitForSeconds wait = this.routine.Current as WaitForSeconds;
				this.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
			}
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int frameCount;
		/// <summary>
		/// The host builds the level of that name, when it has it.
		/// </summary>
		public static Action<string> LevelLoaded;

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			Engine.frameCount++;
			// Objects made during the frame join the next one.
			List<MonoBehaviour> behaviours = Engine.Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			Engine.SendAll(behaviours, "Update");
			foreach (Routine routine in Engine.routines.ToArray())
			{
				if (Engine.routines.Contains(routine) && routine.frame < Engine.frameCount && Time.time >= routine.resumeAt)
					routine.Step();
			}
			Engine.SendAll(behaviours, "OnGUI");
			Input.Clear();
			if (Application.levelToLoad != null)
				Application.Load();
		}

		internal static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in Engine.objects)
			{
				foreach (Component component in gameObject.components)
				{
					if (component is MonoBehaviour)
						behaviours.Add((MonoBehaviour)component);
				}
			}
			return behaviours;
		}

		static void SendAll(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.live && behaviour.started)
					behaviour.Send(message);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float realtimeSinceStartup;
		public static float timeSinceLevelLoad;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public enum TouchPhase
	{
		Began,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1 = 282
	}

	/// <summary>
	/// What the host sets for a frame is what the queries return in it; the frame clears it.
	/// </summary>
	public static class Input
	{
		public static string inputString = "";
		public static List<KeyCode> keys = new List<KeyCode>();
		public static int touchCount;
		public static Touch touch;
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;

		public static bool anyKeyDown { get { return Input.keys.Count > 0 || Input.mouseButtonDown; } }

		public static bool GetKey(KeyCode key)
		{
			return Input.keys.Contains(key);
		}

		/// <summary>
		/// In this stub GetKeyDown makes the same test as GetKey, unlike Unity, where it is true
		/// only in the frame the key went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Input.keys.Contains(key);
		}

		/// <summary>
		/// The index is ignored in this stub, unlike Unity, which gives the touch at that index.
		/// </summary>
		public static Touch GetTouch(int index)
		{
			return Input.touch;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Input.mouseButtonDown;
		}

		internal static void Clear()
		{
			Input.inputString = "";
			Input.keys.Clear();
			Input.touchCount = 0;
			Input.mouseButtonDown = false;
			GUILayout.clicked = null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Written out just as Log is in this stub, unlike Unity, which marks the message as a
		/// warning.
		/// </summary>
		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		internal static string levelToLoad;
		private static string dataPath;

		public static string persistentDataPath
		{
			get
			{
				if (Application.dataPath == null)
					Application.dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Game");
				Directory.CreateDirectory(Application.dataPath);
				return Application.dataPath;
			}
			set { Application.dataPath = value; }
		}

		/// <summary>
		/// Only prints the address in this stub, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void LoadLevel(string name)
		{
			Application.levelToLoad = name;
		}

		// At the end of the frame: everything not kept by DontDestroyOnLoad goes.
		internal static void Load()
		{
			string name = Application.levelToLoad;
			Application.levelToLoad = null;
			foreach (GameObject gameObject in Engine.objects.ToArray())
			{
				if (!gameObject.kept)
					gameObject.Destroy();
			}
			Time.timeSinceLevelLoad = 0f;
			Application.loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
			if (Engine.LevelLoaded != null)
				Engine.LevelLoaded(name);
		}

		// The application ends: every behaviour hears of it, then every object goes.
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Engine.Behaviours())
				behaviour.Send("OnApplicationQuit");
			foreach (GameObject gameObject in Engine.objects.ToArray())
				gameObject.Destroy();
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUILayoutOption
	{
		public float width;
	}

	public static class GUILayout
	{
		/// <summary>
		/// The text of the button that the host clicks in this frame.
		/// </summary>
		public static string clicked;

		/// <summary>
		/// Nothing is drawn and the options are ignored in this stub; unlike Unity, the result only
		/// compares the text with the clicked text that the host set.
		/// </summary>
		public static bool Button(GUIContent content, params GUILayoutOption[] options)
		{
			return content.text == GUILayout.clicked;
		}

		public static GUILayoutOption Width(float width)
		{
			GUILayoutOption option = new GUILayoutOption();
			option.width = width;
			return option;
		}
	}
}
