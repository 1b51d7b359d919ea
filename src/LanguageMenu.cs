/*
 * Language picker in which a button's index in buttonLanguages is the language id passed to
 * Localization.ChangeLanguage. The only flag shown is the one whose index equals
 * ProgressManager.LanguageID. When enabled, the buttons pop in 0.05 apart.
 */
using System;
using UnityEngine;
using Syrorio.Core;

public class LanguageMenu : Menu
{
    public BaseButton[] buttonLanguages;
    public SpriteRenderer[] flags;
	public HelpMenu helpMenu;

	protected void Awake()
	{
        for (int i = 0; i < this.buttonLanguages.Length; i++)
            this.buttonLanguages[i].Click += new BaseButton.ClickEventHandler(this.LanguageMenu_Click);
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		this.SetCurrentFlag();
		for (int i = 0; i < this.buttonLanguages.Length; i++)
		{
			buttonLanguages[i].transform.localScale = Vector3.one;
			this.Show(buttonLanguages[i].gameObject, 0.05f * i);
		}
	}

    void LanguageMenu_Click(BaseButton source)
    {
        // A source that is not in the array gives -1, and that value is passed on unchanged.
        int langId = Array.IndexOf(this.buttonLanguages, source);
		if(DebuggerLog.Menu) Debug.Log("CLICK " + langId);
        this.UpdateLanguage(langId);
        this.SetCurrentFlag();
    }

    void SetCurrentFlag()
    {
        int langId = ProgressManager.Instance.LanguageID;
        for (int i = 0; i < this.flags.Length; i++)
			this.flags[i].gameObject.SetActive(i==langId);
	}

	public void UpdateLanguage(int langId)
	{
        Localization.Instance.ChangeLanguage(langId);
        ProgressManager.Instance.LanguageForced = true; 
	}
}
