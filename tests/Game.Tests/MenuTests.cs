/*
 * Runs menu scenes through Player scripts and checks what the printed object lines and progress
 * lines report: backdrop dimming, pop-in scales, language, key and cheat choices, help panels and
 * the right-edge anchor. Some tests call components straight through Get and advance time with
 * wait commands between the checks.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void SubmenuDimsTheBackdropAndItsBackButtonReturns()
	{
		// FredericDimmed's alpha goes from 0 to 1 while the submenu is open, then back to 0 once
		// the back button has returned to MainMenu.
		string output = Play("MenuIntro", "print FredericDimmed", "close MainMenu", "open DifficultyMenu", "wait 2",
			"print FredericDimmed", "tap DifficultyBack", "wait 2", "print MainMenu", "print FredericDimmed");
		string[] dimmed = Lines(output, "FredericDimmed");
		Assert.EndsWith("alpha=0.00", dimmed[0].TrimEnd());
		Assert.EndsWith("alpha=1.00", dimmed[1].TrimEnd());
		Assert.EndsWith("alpha=0.00", dimmed[2].TrimEnd());
		Assert.Contains("MainMenu active=True", output);
		Assert.Contains("SetDimEnabled Dimmed", output);
	}

	[Fact]
	public void DifficultyButtonPopsInAndStartsACampaign()
	{
		// Chopin is printed before and after the 1.5 second pop-in. A press on Hard with no
		// release is enough to start the campaign within 0.1 seconds.
		string output = Play("MenuIntro", "close MainMenu", "open DifficultyMenu", "print Chopin", "wait 1.5", "print Chopin",
			"down Hard", "wait 0.1", "progress");
		string[] chopin = Lines(output, "Chopin");
		Assert.DoesNotContain("scale=1.00", chopin[0]);
		Assert.EndsWith("scale=1.00", chopin[1].TrimEnd());
		Assert.Contains("difficulty=Hard saved=Hard last=Austria mode=Campaign attack=False cutscene=False", output);
		Assert.Contains("level=GameIntroIntro", output);
	}

	[Fact]
	public void LanguageButtonChoosesTheLanguageAndItsFlag()
	{
		string output = Play("MenuIntro", "close MainMenu", "open LanguageMenu", "tap Lang7", "wait 0.5", "progress",
			"print Flag7", "print Flag0");
		Assert.Contains("language=7 forced=True", output);
		Assert.Contains("Flag7 active=True", output);
		Assert.Contains("Flag0 active=False", output);
	}

	[Fact]
	public void ControlsKeyTakesATypedLetterOnly()
	{
		// Key2 ignores the digit and takes q. Giving Key0 the S held by Key1 leaves Key1 at None
		// with an empty label. Escape on Key3 keeps its F. Leaving the menu stores the keys and
		// fills BonusNote.keyCodes.
		string output = Play("MenuIntro", "close MainMenu", "open ControlsMenu", "print Key0Label",
			"tap Key2", "type 1", "type q", "print Key2Label", "tap Key0", "type s", "print Key1Label",
			"tap Key3", "key Escape", "print Key3Label", "tap ControlsBack", "wait 0.5", "progress");
		Assert.Contains("Key0Label active=True pos=(0.00, 0.00) scale=1.00 text=A", output);
		Assert.Contains("text=Q", output);
		Assert.Contains("Key1Label active=True pos=(0.00, 0.00) scale=1.00 text=\n", output.Replace("\r", ""));
		Assert.Contains("text=F", output);
		Assert.Contains("keys=S,None,Q,F,G,H,J", output);
		Assert.Equal(KeyCode.Q, BonusNote.keyCodes[2]);
	}

	[Fact]
	public void CreditsSequenceWithTwoFingersFlipsTheCheats()
	{
		// Two-finger taps in the order 1, 2, 0, 3 turn the cheats on. The mixed order and the
		// one-finger run that follow leave them on, so all three progress lines read cheats=True.
		string output = Play("Credits", "fingers 2", "tap Credits1", "tap Credits2", "tap Credits0", "tap Credits3", "progress",
			"tap Credits1", "tap Credits0", "tap Credits2", "tap Credits0", "tap Credits3", "progress",
			"fingers 1", "tap Credits1", "tap Credits2", "tap Credits0", "tap Credits3", "progress", "tap CreditsBack");
		foreach (string progress in Lines(output, "language="))
			Assert.Contains("cheats=True", progress);
		Assert.Equal(3, Lines(output, "language=").Length);
		Assert.Contains("LoadLevel MenuIntro", output);
	}

	[Fact]
	public void HelpShowsTheFirstBoardAndTheLanguagesBonus()
	{
		// The language chosen in this first run is read back from the save by the Help run that
		// follows.
		Play("MenuIntro", "close MainMenu", "open LanguageMenu", "tap Lang7", "wait 0.5");
		string output = Play("Help", "print Board0", "print Board1", "print BonusJapanese", "print BonusEnglish", "tap HelpBack");
		Assert.Contains("Board0 active=True pos=(0.00, 0.00) scale=1.00 renderer=shown", output);
		Assert.Contains("Board1 active=True pos=(0.00, 0.00) scale=1.00 renderer=hidden", output);
		Assert.Contains("BonusJapanese active=True", output);
		Assert.Contains("BonusEnglish active=False", output);
		Assert.Contains("LoadLevel MenuIntro", output);
	}

	[Fact]
	public void HelpItemOpensOnATapAloneAndCloses()
	{
		// Tapping ScoreSource while Piano is open closes Piano and opens Score. A press on
		// PowerSource that includes a drag does not open Power.
		string output = Play("Help", "tap PianoSource", "wait 1.2", "print Piano", "tap ScoreSource", "wait 0.2", "print Piano",
			"down PowerSource", "drag PowerSource", "up PowerSource", "print Power", "print Score", "tap ScoreClose", "wait 0.2", "print Score");
		Assert.Contains("Piano active=True pos=(0.00, 0.00) scale=1.00", output);
		Assert.Contains("Piano active=False", output);
		Assert.Contains("Power active=False", output);
		Assert.Contains("Score active=True", output);
		Assert.Contains("Score active=False", output);
	}

	[Fact]
	public void EdgeSnapStandsOnTheRightEdge()
	{
		Program.Start("MenuIntro");
		// Both x values are 5 times the aspect ratio: 5 × 1024/768 ≈ 6.67 and 5 × 1920/1080 ≈
		// 8.89. LeftEdge is the same distance on the negative side.
		Assert.Equal(6.67f, Scenes.objects["EdgeSnap"].transform.position.x, 2);
		Program.Command("screen 1920 1080");
		Program.Command("wait 0.1");
		Assert.Equal(8.89f, Scenes.objects["EdgeSnap"].transform.position.x, 2);
		Assert.Equal(-8.89f, EdgeSnap.LeftEdge, 2);
	}

	[Fact]
	public void ShowPopsTheTargetInAndEndsAtItsScale()
	{
		Program.Start("MenuIntro");
		GameObject target = Scenes.objects["ContinueIndicator"];
		target.transform.localScale = Vector3.one * 2f;
		// The target reads 0 at 0.05s, overshoots past 2.1 at 0.25s and rests at 1.25s on exactly
		// the scale of 2 it had before the call.
		Get<Menu>("MainMenu").Show(target, 0.1f);
		Program.Command("wait 0.05");
		Assert.Equal(0f, target.transform.localScale.x);
		Program.Command("wait 0.2");
		Assert.True(target.transform.localScale.x > 2.1f);
		Program.Command("wait 1");
		Assert.Equal(2f, target.transform.localScale.x);
	}

	[Fact]
	public void DontChangeLeavesTheBackdropAsItIs()
	{
		Program.Start("MenuIntro");
		Program.Command("open DifficultyMenu");
		Program.Command("wait 2");
		// DifficultyMenu has already dimmed the backdrop. With DontChange set, closing and
		// reopening MainMenu leaves its alpha at 1.
		Get<Menu>("MainMenu").dimMode = Menu.DimMode.DontChange;
		Program.Command("close MainMenu");
		Program.Command("open MainMenu");
		Program.Command("wait 2");
		Assert.Equal(1f, Get<Renderer>("FredericDimmed").material.color.a);
	}
}
