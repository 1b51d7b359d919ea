/*
 * Checks that progress outlives a Player run through its save file, and how SaveGameData reports
 * each outcome. Each test gets a fresh persistentDataPath from SceneTest, so a save made by one
 * Play call is read only by later Play calls in the same test.
 */
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
	[Fact]
	public void ProgressLastsIntoTheNextRun()
	{
		Assert.Contains("language=0 forced=False keys=A,S,D,F,G,H,J", Play("MenuIntro", "progress"));
		// This run sets the language, remaps Key2 and starts a Hard campaign. The next run keeps
		// those, while the current difficulty is back to Easy and only the saved one is Hard.
		Play("MenuIntro", "close MainMenu", "open LanguageMenu", "tap Lang7", "wait 0.5", "close LanguageMenu",
			"open ControlsMenu", "tap Key2", "type q", "tap ControlsBack", "wait 0.5",
			"close MainMenu", "open DifficultyMenu", "wait 1.5", "down Hard", "wait 0.1");
		string output = Play("MenuIntro", "progress", "print ContinueIndicator", "print ContinueHard", "print ContinueEasy");
		Assert.Contains("language=7 forced=True keys=A,S,Q,F,G,H,J difficulty=Easy saved=Hard last=Austria", output);
		Assert.Contains("ContinueIndicator active=True pos=(0.00, 0.00) scale=1.00 sprite=Austria", output);
		Assert.Contains("ContinueHard active=True", output);
		Assert.Contains("ContinueEasy active=False", output);
	}

	[Fact]
	public void SaveGameDataWritesReadsAndReportsFailures()
	{
		string path = Path.Combine(Application.persistentDataPath, "data");
		SaveGameData read = new SaveGameData(path);
		read.Execute();
		Assert.Equal(IOErrorCode.DONT_EXISTS, read.status);

		SaveGameData write = new SaveGameData(path, new byte[] { 1, 2, 3 });
		// The write runs on a pool thread, and IsWorking is polled until it clears before status
		// is read.
		ThreadPool.QueueUserWorkItem(new WaitCallback(SaveGameData.ExecuteSaveGame), write);
		while (write.IsWorking)
			Thread.Sleep(1);
		Assert.Equal(IOErrorCode.SUCCESS, write.status);
		read = new SaveGameData(path);
		read.Execute();
		Assert.Equal(IOErrorCode.SUCCESS, read.status);
		Assert.Equal(new byte[] { 1, 2, 3 }, read.data);
		Assert.False(read.IsWorking);

		File.Delete(path);
		// A folder now sits at the file's path, so the write and the read each fail with their own
		// error code.
		Directory.CreateDirectory(path);
		write = new SaveGameData(path, new byte[] { 1 });
		write.Execute();
		Assert.Equal(IOErrorCode.ERROR_WRITE, write.status);
		read = new SaveGameData(path);
		read.Execute();
		Assert.Equal(IOErrorCode.ERROR_READ, read.status);
	}

	[Fact]
	public void UnreadableSaveKeepsTheDefaults()
	{
		// Three bytes that cannot be read as a save leave every setting at its default.
		File.WriteAllBytes(ProgressManager.SavePath, new byte[] { 7, 0, 0 });
		Assert.Contains("language=0 forced=False keys=A,S,D,F,G,H,J", Play("MenuIntro", "progress"));
	}

	[Fact]
	public void SettingsOfOneFrameAndThoseLeftAtTheEndReachTheFile()
	{
		Program.Start("MenuIntro");
		ProgressManager.Instance.LanguageID = 5;
		ProgressManager.Instance.SaveDifficulty = Difficulty.Chopin;
		Program.Command("wait 0.1");
		ProgressManager.Instance.LastRunningState = Level.GameIntro;
		// The two settings made in one frame and the one made after the last wait all reach the
		// file by the time Quit is called.
		Application.Quit();
		Assert.Contains("language=5 forced=False keys=A,S,D,F,G,H,J difficulty=Easy saved=Chopin last=GameIntro", Play("MenuIntro", "progress"));
	}

	[Fact]
	public void DemoPlaysItsPlanesAndOpensTheStoreOnce()
	{
		// OpenURL is printed once in this run, and only after Plane1 is shown; the later taps do
		// not open it again.
		string output = Play("SteamDemo", "down", "up", "wait 0.5", "print Plane0", "print Plane1", "wait 4", "print Plane1",
			"down", "up", "down", "up", "wait 8.5", "print Plane2", "down", "print MainMenu");
		Assert.Contains("Plane0 active=True", output);
		Assert.Contains("Plane1 active=False", output);
		Assert.Contains("Plane1 active=True", output);
		Assert.Contains("Plane2 active=True", output);
		Assert.Single(Lines(output, "OpenURL"));
		Assert.True(output.IndexOf("OpenURL") > output.IndexOf("Plane1 active=True"));
		Assert.Contains("LoadLevel MenuIntro", output);
		Assert.Contains("MainMenu active=True", output);

		// The first tap after the audio ends only opens the store page; the next one goes to the menu.
		output = Play("SteamDemo", "wait 12.5", "down", "up", "progress", "down");
		Assert.InRange(output.IndexOf("OpenURL"), 0, output.IndexOf("level=SteamDemo"));
		Assert.Contains("LoadLevel MenuIntro", output);
	}
}
