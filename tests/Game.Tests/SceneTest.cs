using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the Player would: nothing left of the last one, its own save
/// folder, no cheats, the first screen size.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.Quit();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		ProgressManager.cheats = false;
		Screen.width = 1024;
		Screen.height = 768;
	}

	/// <summary>
	/// Runs the Player on the scene with these commands and gives back what it printed.
	/// </summary>
	protected static string Play(string scene, params string[] commands)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Run(scene, new StringReader(string.Join("\n", commands)));
		return output.ToString();
	}

	protected static string[] Lines(string output, string start)
	{
		return Array.FindAll(output.Split('\n'), delegate(string line) { return line.StartsWith(start); });
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Scenes.objects[name].GetComponent<T>();
	}
}
