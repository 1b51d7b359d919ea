/*
 * Builds each level's objects in code, registering every object by name in the table that
 * Program's commands look up; a later object of the same name replaces an earlier one there. Roots
 * are made inactive and children stay active under them, so no Awake or OnEnable runs until the
 * builder has wired every field and Build switches the roots on. Submenus are made as roots but
 * taken off that list, so they stay inactive until something opens them. An unknown scene name
 * clears the tables and builds nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene as the engine's scene file would: its objects made inactive, their fields
/// wired, then activated.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The scene's objects by name, active or not.
	/// </summary>
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// Top-level objects to switch on once building ends; Submenu takes its menus back out.
	/// </summary>
	static List<GameObject> roots = new List<GameObject>();

	public static void Build(string scene)
	{
		// Cleared first so names from the previous level no longer resolve.
		Scenes.objects.Clear();
		Scenes.roots.Clear();
		switch (scene)
		{
			case "MenuIntro":
				Scenes.MenuIntro();
				break;
			case "Credits":
				Scenes.Credits();
				break;
			case "Help":
				Scenes.Help();
				break;
			case "SteamDemo":
				Scenes.SteamDemo();
				break;
		}
		// Activating a root also reaches its active children, so this must stay after all wiring.
		foreach (GameObject root in Scenes.roots)
			root.SetActive(true);
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		if (parent == null)
		{
			// Only roots are deactivated: children keep their own active flag and wake when their
			// root does, and components added to them meanwhile get no Awake yet.
			made.SetActive(false);
			Scenes.roots.Add(made);
		}
		else
			made.transform.parent = parent.transform;
		Scenes.objects[name] = made;
		return made;
	}

	static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Scenes.Make(name, parent).AddComponent<T>();
	}

	static T Button<T>(string name, GameObject parent) where T : PushButton
	{
		return Scenes.Add<BroadcastCollider>(name, parent).gameObject.AddComponent<T>();
	}

	static PushButton Invoking(string name, MonoBehaviour target, string method)
	{
		// The button becomes a child of the target, and InvokeButton names the target's method to
		// call when pressed.
		PushButton button = Scenes.Button<PushButton>(name, target.gameObject);
		InvokeButton invoke = button.gameObject.AddComponent<InvokeButton>();
		invoke.Target = target;
		invoke.MethodToInvoke = method;
		return button;
	}

	// A submenu stays closed until it is opened.
	static T Submenu<T>(string name, Menu.DimMode dimMode, Menu previous) where T : Menu
	{
		T menu = Scenes.Add<T>(name, null);
		// Off the roots list, Build never activates it; only an explicit SetActive, such as the
		// open command, shows it.
		Scenes.roots.Remove(menu.gameObject);
		menu.dimMode = dimMode;
		menu.previousMenu = previous;
		// The back button's name swaps Menu for Back: DifficultyMenu gets DifficultyBack,
		// LanguageMenu gets LanguageBack.
		menu.backButton = Scenes.Button<PushButton>(name.Replace("Menu", "Back"), menu.gameObject);
		return menu;
	}

	static void MenuIntro()
	{
		Camera camera = Scenes.Add<Camera>("Main Camera", null);
		// Camera.main looks for this tag on an active, enabled camera.
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);

		DimmedFredericMenu backdrop = Scenes.Add<DimmedFredericMenu>("Backdrop", null);
		backdrop.fredericDimmed = Scenes.Add<Renderer>("FredericDimmed", backdrop.gameObject);
		// Alpha 0 makes the dimmed picture start transparent, while the normal one keeps its
		// default colour.
		backdrop.fredericDimmed.material.color = new Color(1f, 1f, 1f, 0f);
		backdrop.fredericNormal = Scenes.Add<Renderer>("FredericNormal", backdrop.gameObject);
		backdrop.rays = Scenes.Make("Rays", backdrop.gameObject).transform;
		Scenes.Add<Renderer>("Ray1", backdrop.rays.gameObject);
		Scenes.Add<Renderer>("Ray2", backdrop.rays.gameObject);
		backdrop.notesParticles = Scenes.Add<ParticleSystem>("Notes", backdrop.gameObject);

		Scenes.Add<EdgeSnap>("EdgeSnap", null);
		Menu mainMenu = Scenes.Add<Menu>("MainMenu", null);
		Scenes.Button<ThreeStateButton>("SoundToggle", null);

		ContinueIndicator indicator = Scenes.Add<ContinueIndicator>("ContinueIndicator", null);
		indicator.spriteRen = indicator.gameObject.AddComponent<SpriteRenderer>();
		// One sprite, so only stage index 0, Level.Austria, has a continue picture.
		indicator.levelSprites = new Sprite[] { new Sprite() };
		indicator.levelSprites[0].name = "Austria";
		indicator.difficulties = new GameObject[4];
		for (int i = 0; i < 4; i++)
			indicator.difficulties[i] = Scenes.Make("Continue" + (Difficulty)i, indicator.gameObject);
		Scenes.Add<DebugKeys>("DebugKeys", null);

		DifficultyMenu difficulty = Scenes.Submenu<DifficultyMenu>("DifficultyMenu", Menu.DimMode.Dimmed, mainMenu);
		difficulty.EasyButton = Scenes.Invoking("Easy", difficulty, "EasyPushed");
		difficulty.NormalButton = Scenes.Invoking("Normal", difficulty, "NormalPushed");
		difficulty.HardButton = Scenes.Invoking("Hard", difficulty, "HardPushed");
		difficulty.ChopinButton = Scenes.Invoking("Chopin", difficulty, "ChopinPushed");

		LanguageMenu language = Scenes.Submenu<LanguageMenu>("LanguageMenu", Menu.DimMode.Dimmed, mainMenu);
		// Nine buttons, each paired with the flag at the same index, Lang0 with Flag0 up to Lang8
		// with Flag8.
		language.buttonLanguages = new BaseButton[9];
		language.flags = new SpriteRenderer[9];
		for (int i = 0; i < 9; i++)
		{
			language.buttonLanguages[i] = Scenes.Button<PushButton>("Lang" + i, language.gameObject);
			language.flags[i] = Scenes.Add<SpriteRenderer>("Flag" + i, language.gameObject);
		}

		ControlsMenu controls = Scenes.Submenu<ControlsMenu>("ControlsMenu", Menu.DimMode.NotVisible, mainMenu);
		controls.text = Scenes.Make("ControlsText", controls.gameObject).transform;
		controls.pianoText = Scenes.Make("PianoText", controls.gameObject).transform;
		controls.corner = Scenes.Make("PianoCorner", controls.gameObject).transform;
		controls.corner.position = new Vector3(-4f, -2f, 0f);
		controls.cam3d = Scenes.Add<Camera>("Camera3D", controls.gameObject);
		controls.menuPiano = Scenes.Make("MenuPiano", controls.gameObject);
		// Seven keys, as many as ProgressManager's default key codes.
		controls.keys = new ControlsMenu.Key[7];
		for (int i = 0; i < 7; i++)
		{
			ControlsMenu.Key key = new ControlsMenu.Key();
			// Each key's collider and Animation share the Key object, with its label and blur as
			// children of it.
			key.BroadcastCollider = Scenes.Add<BroadcastCollider>("Key" + i, controls.menuPiano);
			key.animation = key.BroadcastCollider.gameObject.AddComponent<Animation>();
			key.charText = Scenes.Add<SpriteText>("Key" + i + "Label", key.animation.gameObject);
			key.blurAnimation = Scenes.Add<Animation>("Key" + i + "Blur", key.animation.gameObject);
			controls.keys[i] = key;
		}
	}

	static void Credits()
	{
		CreditsMenu credits = Scenes.Add<CreditsMenu>("CreditsMenu", null);
		credits.dimMode = Menu.DimMode.DontChange;
		credits.bcolls = new BroadcastCollider[4];
		for (int i = 0; i < 4; i++)
			credits.bcolls[i] = Scenes.Add<BroadcastCollider>("Credits" + i, credits.gameObject);
		Scenes.Invoking("CreditsBack", credits, "OnBackButtonPressed");
	}

	static void Help()
	{
		HelpMenu help = Scenes.Add<HelpMenu>("HelpMenu", null);
		help.dimMode = Menu.DimMode.DontChange;
		// Two boards and three bonus graphics, found by their place in the arrays.
		help.plansze = new GameObject[] { Scenes.Add<Renderer>("Board0", help.gameObject).gameObject, Scenes.Add<Renderer>("Board1", help.gameObject).gameObject };
		help.bounsGfx = new GameObject[] { Scenes.Make("BonusEnglish", help.gameObject), Scenes.Make("BonusJapanese", help.gameObject), Scenes.Make("BonusChinese", help.gameObject) };
		Scenes.Invoking("HelpBack", help, "OnBackButtonPressed");

		GameHelpScreen screen = Scenes.Add<GameHelpScreen>("GameHelpScreen", null);
		// One item per HelpItem name, so a new enum value adds an item of that name with a Source
		// collider under the screen and a Close collider under the item.
		string[] names = Enum.GetNames(typeof(GameHelpScreen.HelpItem));
		screen.helpItems = new GameHelpItem[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			GameHelpItem item = Scenes.Add<GameHelpItem>(names[i], screen.gameObject);
			item.sourceBColl = Scenes.Add<BroadcastCollider>(names[i] + "Source", screen.gameObject);
			item.closeBColl = Scenes.Add<BroadcastCollider>(names[i] + "Close", item.gameObject);
			screen.helpItems[i] = item;
		}
	}

	static void SteamDemo()
	{
		SteamDemoScene demo = Scenes.Add<SteamDemoScene>("SteamDemo", null);
		demo.mainAudioSource = demo.gameObject.AddComponent<AudioSource>();
		demo.mainAudioSource.clip = new AudioClip();
		demo.mainAudioSource.clip.length = 12f;
		demo.planes = new GameObject[] { Scenes.Make("Plane0", demo.gameObject), Scenes.Make("Plane1", demo.gameObject), Scenes.Make("Plane2", demo.gameObject) };
		// The clip lasts 12 s, and times holds two moments, one fewer than the three planes.
		demo.times = new float[] { 4f, 8f };
	}
}
