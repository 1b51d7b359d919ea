/*
 * Help screen that fades in and applies the saved language. It shows the first of its two panels
 * and hides the second. On back it returns to the main menu unless TraceCollider is disabled.
 */
using UnityEngine;
using Syrorio.Core;

public class HelpMenu : Menu
{
	public enum BonusGfxLang{
		English,
		Japanese,
		Chinese
	}
	
	public GameObject[] bounsGfx;
	
    public GameObject[] plansze;
	void Awake()
	{
	    ProgressManager.Instance.FadeIn(null, 0.3f);
		Localization.Instance.ChangeLanguage(ProgressManager.Instance.LanguageID);
		
        this.plansze[0].renderer.enabled = true;
        this.plansze[1].renderer.enabled = false;
	}
	
	
	public override void OnEnable()
	{
		base.OnEnable();
		// Shows exactly one of three bonus graphics, in BonusGfxLang order: language id 8 shows
		// the third, id 7 the second, and any other id the first.
		switch (ProgressManager.Instance.LanguageID){
	        case 8:
                bounsGfx[0].SetActive(false);
                bounsGfx[1].SetActive(false);
                bounsGfx[2].SetActive(true);
	            break;
	        case 7:
                bounsGfx[0].SetActive(false);
                bounsGfx[1].SetActive(true);
                bounsGfx[2].SetActive(false);
	            break;
	        default:
                bounsGfx[0].SetActive(true);
                bounsGfx[1].SetActive(false);
                bounsGfx[2].SetActive(false);
	            break;
		}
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
