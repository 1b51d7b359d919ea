/*
 * Difficulty picker that starts a new campaign. Each *Pushed method passes one Difficulty to
 * LoadNextLevel. LoadNextLevel clears the attack and cutscene flags, stores the difficulty as both
 * the saved and the current value, sets campaign mode, selects the game intro, records Austria as
 * the last running level, and then loads the next stage.
 */
using UnityEngine;
using Syrorio.Core;

public class DifficultyMenu : Menu
{
	public BaseButton EasyButton;
	public BaseButton NormalButton;
	public BaseButton HardButton;
	public BaseButton ChopinButton;
	
	void Awake()
	{
	}
	
	private void ChopinPushed()
	{
		LoadNextLevel(Difficulty.Chopin);
	}
	private void HardPushed()
	{
		LoadNextLevel(Difficulty.Hard);
	}
	private void NormalPushed()
	{
		LoadNextLevel(Difficulty.Normal);
	}
	private void EasyPushed()
	{
		LoadNextLevel(Difficulty.Easy);
	}
	
	void LoadNextLevel(Difficulty diff) {
		ProgressManager.Instance.AnyAttackUsed = false;
		ProgressManager.Instance.AnyCutsceneWatched = false;
		
        ProgressManager.Instance.SaveDifficulty = diff;
		ProgressManager.Instance.Difficulty=diff;
        ProgressManager.Instance.SetGameMode(GameMode.Campaign);
		
		ProgressManager.Instance.SelectLevel(Level.GameIntro, LevelStage.Intro);
        // Stored before LoadNextStage, this is the value ContinueIndicator reads as the level to
        // show.
        ProgressManager.Instance.LastRunningState = Level.Austria;
		ProgressManager.Instance.LoadNextStage();
    }
	
	public override void OnEnable()
	{
		base.OnEnable();
		// Resets all four buttons to full scale, then passes them to Show with delays 0.05 apart.
		EasyButton.transform.localScale=Vector3.one;
		NormalButton.transform.localScale=Vector3.one;
		HardButton.transform.localScale=Vector3.one;
		ChopinButton.transform.localScale=Vector3.one;
		
		this.Show(EasyButton.gameObject, 0.05f);
		this.Show(NormalButton.gameObject, 0.1f);
		this.Show(HardButton.gameObject, 0.15f);
		this.Show(ChopinButton.gameObject, 0.2f);
	}
}
