/*
 * Credits screen that returns to the main menu on back. It also holds a touch sequence: while
 * exactly two touches are down, tapping the colliders in the order stored in indices toggles
 * ProgressManager.cheats.
 */
using UnityEngine;
using Syrorio.Core;

public class CreditsMenu : Menu
{
    public BroadcastCollider[] bcolls;
    protected int currentIndex;

    /// <summary>
    /// Gives the collider order to tap. Taps on colliders 1, 2, 0 and 3 complete the sequence and
    /// reset it to the start. Any wrong tap also restarts it from the first step.
    /// </summary>
    protected int[] indices = new int[4] { 1, 2, 0, 3 };

    void Awake()
    {
        ProgressManager.Instance.FadeIn(null, 0.3f);
		Localization.Instance.ChangeLanguage(ProgressManager.Instance.LanguageID);
		
        this.currentIndex = 0;
        for (int i = 0; i < this.bcolls.Length; i++)
            this.bcolls[i].Input += new BroadcastCollider.InputEventHandler(this.CreditsMenu_Input);
    }

    void CreditsMenu_Input(InputPhase inputPhase, BroadcastCollider broadcastCollider)
    {
        if (inputPhase != InputPhase.InputBegan)
            return;

        if(Input.touchCount != 2)
            return;

        // A collider that is not in bcolls gives -1, which fails the range check and resets the
        // sequence.
        int index = System.Array.IndexOf(this.bcolls, broadcastCollider);
        if (index >= 0 && index < indices.Length && indices[currentIndex] == index)
        {
            this.currentIndex++;
            if (this.currentIndex >= indices.Length)
            {
                this.currentIndex = 0;
				ProgressManager.cheats=!ProgressManager.cheats;
            }
        }
        else
            this.currentIndex = 0;
    }

    public void OnBackButtonPressed()
    {
        this.GoBack(null);
    }
	
	protected override void GoBack(BaseButton btn)
	{
		base.GoBack(btn);
		// The menu scene is selected and loaded only when TraceCollider is not disabled.
		if (!TraceCollider.Instance.IsDisabled())
		{
			ProgressManager.Instance.SelectLevel(Level.Menu, LevelStage.Intro);
			ProgressManager.Instance.LoadNextStage();
		}
	}
}
