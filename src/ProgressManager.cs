/*
 * Keeps one progress object alive across level loads: the first Instance read finds one in the
 * scene or makes one, then loads the save file into it. Saved values form a flat binary record in
 * a fixed order, written by Pack and read back by Initialize, so the two must change together. The
 * public Difficulty, the attack and cutscene flags, game mode, level and stage are kept in memory
 * only and never written. Quitting waits on any background write and then writes what is left on
 * the main thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The player's progress, kept across level loads. Setting a saved value marks the progress to
/// save; Update hands the write to the thread pool, one write at a time.
/// </summary>
public class ProgressManager : MonoBehaviour
{
	private static ProgressManager instance;
	public static ProgressManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = GameObject.FindObjectOfType(typeof(ProgressManager)) as ProgressManager;
				if (instance == null)
					instance = new GameObject("ProgressManager").AddComponent<ProgressManager>();
				// Loading happens on this first read rather than in Awake, so each instance reads
				// the file once.
				instance.Initialize();
			}
			return instance;
		}
	}

	/// <summary>
	/// Static, so it needs no instance and is never saved; DebugKeys flips it.
	/// </summary>
	public static bool cheats;
	/// <summary>
	/// Copied from Time.deltaTime on every Update of the instance.
	/// </summary>
	public static float deltaTime;
	public static string SavePath { get { return Path.Combine(Application.persistentDataPath, "progress.sav"); } }

	public Difficulty Difficulty;
	public bool AnyAttackUsed;
	public bool AnyCutsceneWatched;

	private int languageID;
	private bool languageForced;
	/// <summary>
	/// Defaults kept when no save file can be read: seven characters as int codes.
	/// </summary>
	private List<int> keyCodes = new List<int> { 'a', 's', 'd', 'f', 'g', 'h', 'j' };
	private Difficulty saveDifficulty;
	private Level lastRunningState;
	/// <summary>
	/// Raised by each saved setter and cleared when Update queues a write; a change made during a
	/// write waits for the next Update after it ends.
	/// </summary>
	private bool changed;
	/// <summary>
	/// The latest queued write; while it is working no second write starts.
	/// </summary>
	private SaveGameData saving;
	private GameMode gameMode;
	private Level level;
	private LevelStage stage;

	public int LanguageID
	{
		get { return this.languageID; }
		set { this.languageID = value; this.changed = true; }
	}

	public bool LanguageForced
	{
		get { return this.languageForced; }
		set { this.languageForced = value; this.changed = true; }
	}

	public List<int> KeyCodes
	{
		get { return this.keyCodes; }
		// Assigning a list marks a change, but editing the returned list in place does not.
		set { this.keyCodes = value; this.changed = true; }
	}

	public Difficulty SaveDifficulty
	{
		get { return this.saveDifficulty; }
		set { this.saveDifficulty = value; this.changed = true; }
	}

	public Level LastRunningState
	{
		get { return this.lastRunningState; }
		set { this.lastRunningState = value; this.changed = true; }
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Reads the save file; a missing or unreadable one keeps the values as they are.
	/// </summary>
	public void Initialize()
	{
		// Reading runs on the calling thread; any status but SUCCESS, a missing file included,
		// keeps the current values.
		SaveGameData read = new SaveGameData(ProgressManager.SavePath);
		read.Execute();
		if (read.status != IOErrorCode.SUCCESS)
			return;
		try
		{
			BinaryReader reader = new BinaryReader(new MemoryStream(read.data));
			// Read into locals in Pack's order and assigned only after the whole record is read,
			// so a short file changes nothing.
			int language = reader.ReadInt32();
			bool forced = reader.ReadBoolean();
			Difficulty difficulty = (Difficulty)reader.ReadInt32();
			Level last = (Level)reader.ReadInt32();
			List<int> codes = new List<int>();
			// A count of zero or less leaves the key list empty.
			for (int count = reader.ReadInt32(); count > 0; count--)
				codes.Add(reader.ReadInt32());
			this.languageID = language;
			this.languageForced = forced;
			this.saveDifficulty = difficulty;
			this.lastRunningState = last;
			this.keyCodes = codes;
		}
		catch (EndOfStreamException)
		{
			if (DebuggerLog.Exception) Debug.LogWarning("The saved progress cannot be read");
		}
	}

	byte[] Pack()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(this.languageID);
		writer.Write(this.languageForced);
		writer.Write((int)this.saveDifficulty);
		writer.Write((int)this.lastRunningState);
		// With the defaults the record is 4 + 1 + 4 + 4 bytes, a count of 7 in 4 more, then 7 × 4
		// bytes of codes: 45 bytes.
		writer.Write(this.keyCodes.Count);
		foreach (int code in this.keyCodes)
			writer.Write(code);
		return stream.ToArray();
	}

	void Update()
	{
		ProgressManager.deltaTime = Time.deltaTime;
		// A new write starts only once the previous one has stopped working.
		if (this.changed && (this.saving == null || !this.saving.IsWorking))
		{
			this.changed = false;
			this.saving = new SaveGameData(ProgressManager.SavePath, this.Pack());
			// The bytes are packed now on the main thread, so the pool thread only writes a
			// finished buffer.
			ThreadPool.QueueUserWorkItem(new WaitCallback(SaveGameData.ExecuteSaveGame), this.saving);
		}
	}

	/// <summary>
	/// Waits for the write under way, then writes what is still marked.
	/// </summary>
	void OnApplicationQuit()
	{
		// Sleeps in 1 ms steps until the background write ends, so the final write cannot overlap
		// it.
		while (this.saving != null && this.saving.IsWorking)
			Thread.Sleep(1);
		if (this.changed)
			new SaveGameData(ProgressManager.SavePath, this.Pack()).Execute();
	}

	public void SetGameMode(GameMode mode)
	{
		this.gameMode = mode;
	}

	public GameMode GetGameMode()
	{
		return this.gameMode;
	}

	/// <summary>
	/// Chooses what LoadNextStage loads: the level's name followed by the stage's.
	/// </summary>
	public void SelectLevel(Level level, LevelStage stage)
	{
		this.level = level;
		this.stage = stage;
	}

	public void LoadNextStage()
	{
		// Level.Austria with LevelStage.Intro loads the scene AustriaIntro.
		Application.LoadLevel(this.level.ToString() + this.stage.ToString());
	}

	/// <summary>
	/// Calls fin, when given, once the time has passed.
	/// </summary>
	public void FadeIn(Action fin, float time)
	{
		StartCoroutine(this.FadeInRoutine(fin, time));
	}

	IEnumerator FadeInRoutine(Action fin, float time)
	{
		yield return new WaitForSeconds(time);
		if (fin != null)
			fin();
	}

	public static void TryWriteBuffer(SaveGameData saveGameData)
	{
		try
		{
			// Any failure becomes ERROR_WRITE in status rather than an exception.
			File.WriteAllBytes(saveGameData.saveGamePath, saveGameData.data);
		}
		catch (Exception)
		{
			saveGameData.status = IOErrorCode.ERROR_WRITE;
		}
	}

	public static void TryReadBuffer(SaveGameData saveGameData)
	{
		try
		{
			// A missing file gives DONT_EXISTS and any other failure ERROR_READ; success leaves
			// status as it was.
			saveGameData.data = File.ReadAllBytes(saveGameData.saveGamePath);
		}
		catch (FileNotFoundException)
		{
			saveGameData.status = IOErrorCode.DONT_EXISTS;
		}
		catch (Exception)
		{
			saveGameData.status = IOErrorCode.ERROR_READ;
		}
	}
}
