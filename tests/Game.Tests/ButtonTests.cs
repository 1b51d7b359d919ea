/*
 * Drives menu buttons through Player scripts and through direct calls on PushButton. It then reads
 * the button scale, the chosen language and whether the input collider is off. Lines filters
 * Play's printed output, so each array index follows the order of the print or progress commands
 * in the script.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest
{
	[Fact]
	public void PushButtonClicksOnReleaseAndDefersAShortPress()
	{
		// Lang3 is pressed and the pointer leaves it before release, so the first progress line
		// still says 0. Lang2 picks on its release, giving 2. Of the two quick taps, the language
		// ends at 4, not 5.
		string output = Play("MenuIntro", "close MainMenu", "open LanguageMenu", "wait 1.5",
			"down Lang3", "wait 0.2", "print Lang3", "exit Lang3", "wait 0.5", "progress",
			"down Lang2", "wait 0.5", "up Lang2", "progress",
			"tap Lang4", "tap Lang5", "wait 0.5", "progress");
		Assert.Contains("Lang3 active=True pos=(0.00, 0.00) scale=0.80", output);
		string[] progress = Lines(output, "language=");
		Assert.StartsWith("language=0 ", progress[0]);
		Assert.StartsWith("language=2 ", progress[1]);
		Assert.StartsWith("language=4 ", progress[2]);
	}

	[Fact]
	public void ThreeStateButtonFlipsBetweenPushedAndNormal()
	{
		string output = Play("MenuIntro", "wait 0.5", "print SoundToggle", "tap SoundToggle", "wait 0.6", "print SoundToggle",
			"tap SoundToggle", "wait 0.6", "print SoundToggle");
		string[] scales = Lines(output, "SoundToggle");
		Assert.EndsWith("scale=0.90", scales[0].TrimEnd());
		Assert.EndsWith("scale=1.00", scales[1].TrimEnd());
		Assert.EndsWith("scale=0.90", scales[2].TrimEnd());
	}

	[Fact]
	public void SimulatedClicksHoldThePressedLookThenClick()
	{
		Program.Start("MenuIntro");
		Program.Command("open LanguageMenu");
		Program.Command("wait 1.5");
		// The click is held back. At 0.5s the collider is off, the button is still shrunk to 0.8
		// and the language is still 0. By 0.7s the collider is back and the language is 6.
		Get<PushButton>("Lang6").SimulateClick();
		Program.Command("wait 0.5");
		Assert.True(TraceCollider.Instance.IsDisabled());
		Assert.Equal(0.8f, Get<PushButton>("Lang6").transform.localScale.x, 2);
		Assert.Equal(0, ProgressManager.Instance.LanguageID);
		Program.Command("wait 0.2");
		Assert.False(TraceCollider.Instance.IsDisabled());
		Assert.Equal(6, ProgressManager.Instance.LanguageID);

		Get<PushButton>("Lang3").SimFocusOn();
		Program.Command("wait 0.5");
		Assert.Equal(0.8f, Get<PushButton>("Lang3").transform.localScale.x, 2);
		Get<PushButton>("Lang3").SimFocusOff();
		Program.Command("wait 0.5");
		Assert.Equal(1f, Get<PushButton>("Lang3").transform.localScale.x, 2);
		Assert.Equal(6, ProgressManager.Instance.LanguageID);
		// Unlike SimulateClick, SimClick changes the language at once, with no wait.
		Get<PushButton>("Lang3").SimClick();
		Assert.Equal(3, ProgressManager.Instance.LanguageID);
	}

	[Fact]
	public void NothingIsSentWhileInputIsDisabled()
	{
		Program.Start("Help");
		TraceCollider.Instance.DisableInput();
		Program.Command("tap HelpBack");
		Program.Command("tap PianoSource");
		Program.Command("wait 0.5");
		Assert.Equal("Help", Application.loadedLevelName);
		Assert.False(Scenes.objects["Piano"].activeSelf);
	}
}
