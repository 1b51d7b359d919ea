/*
 * Starts each scene through Play and checks how the Player handles its script: comment and blank
 * lines, bare print and progress, debug-key cheats, and unknown commands or names.
 */
using Xunit;

public class PlayerTests : SceneTest
{
	[Theory]
	[InlineData("MenuIntro", "SoundToggle active=True")]
	[InlineData("Credits", "Credits3 active=True")]
	[InlineData("Help", "HelpBack active=True")]
	[InlineData("SteamDemo", "Plane0 active=True")]
	public void EachSceneStartsAndAnswers(string scene, string shown)
	{
		// The comment line and the empty line must not stop the run, and the output must still
		// begin with LoadLevel for the scene.
		string output = Play(scene, "# a comment", "", "print", "progress");
		Assert.StartsWith("LoadLevel " + scene, output);
		Assert.Contains(shown, output);
		Assert.Contains("level=" + scene, output);
	}

	[Fact]
	public void DebugKeyAndItsButtonFlipTheCheats()
	{
		string output = Play("MenuIntro", "key F1", "progress", "gui F1 Cheats", "progress");
		string[] progress = Lines(output, "language=");
		Assert.Contains("cheats=True", progress[0]);
		Assert.Contains("cheats=False", progress[1]);
	}

	[Fact]
	public void UnknownCommandOrNameSaysSoAndGoesOn()
	{
		// The unknown name is reported once by print and once by tap, and the run still goes on to
		// print the progress.
		string output = Play("MenuIntro", "jump", "print Nobody", "tap Nobody", "progress");
		Assert.Contains("unknown command jump", output);
		Assert.Equal(2, Lines(output, "unknown object Nobody").Length);
		Assert.Contains("level=MenuIntro", output);
	}
}
