/*
 * Lets the player rebind a row of on-screen piano keys to letter keys. Touching a key's collider
 * disconnects every key's input handler, presses that key and sets waitingForInput. Update then
 * takes the next single a–z character: it removes that letter from any other key, binds it to the
 * pressed key, releases the key and reconnects the handlers. Escape, CancelInput or GoBack restore
 * the previous binding instead. Bindings are read from ProgressManager.KeyCodes in Awake and
 * written back on GoBack, and each time BonusNote.InitKeyCodes follows.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Syrorio.Core;

public class ControlsMenu : Menu
{
    /// <summary>
    /// Holds one key's bound KeyCode, its label and its press and blur animations. pressed marks
    /// the single key that is waiting for a letter.
    /// </summary>
    [Serializable]
    public class Key
    {
        bool pressed = false;
       
        public bool IsPressed
        {
            get
            {
                return this.pressed;
            }
        }
		
		private static readonly string keyPressAnimation = "Press";
		private static readonly string keyBlurOnAnimation = "BlurOn";
		private static readonly string keyBlurOffAnimation = "BlurOff";
		
		public KeyCode keyCode;
        public SpriteText charText;
        public BroadcastCollider BroadcastCollider;

        public Animation animation;
		public Animation blurAnimation;
		
		
		/// <summary>
		/// Clears a duplicate binding. An unpressed key bound to charNr loses its code and its
		/// label and returns true. The pressed key is skipped, so it keeps its old code until it is
		/// reassigned.
		/// </summary>
		public bool EqualsKeyCode(int charNr)
		{
			if (this.pressed)
				return false;
			
			if ((int)this.keyCode == charNr)
			{
				this.charText.Text=string.Empty;
				this.keyCode = KeyCode.None;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Without force, only the pressed key accepts the code. The label is the character in
		/// uppercase. Letter KeyCodes equal lowercase ASCII codes, so charNr 97 binds KeyCode.A and
		/// shows "A".
		/// </summary>
		public bool SetKeyCode(int charNr, bool force)
		{
			if (!force && !this.pressed)
				return false;
			this.keyCode = (KeyCode)charNr;
            this.charText.Text = ((char)charNr).ToString().ToUpper();
			return true;
		}
		
		/// <summary>
		/// Only the pressed key returns true. If it still has a code, its label is rebuilt from
		/// keyCode.ToString(); if its code was cleared, the label stays empty.
		/// </summary>
		public bool Revert()
		{
			if (!this.pressed)
				return false; 
			if (this.keyCode != KeyCode.None)
		        this.charText.Text = this.keyCode.ToString();
			return true;
		}

        public void Press()
        {
            if (this.pressed)
                return;

			pressed = true;
			charText.Text=string.Empty;

			// Speed 1 plays the press clip forward. Release plays the same clip at speed -1, which
			// runs it backwards.
			animation[keyPressAnimation].speed = 1f;
            animation.Play(keyPressAnimation);
			blurAnimation.Play(keyBlurOnAnimation);
		}
		
		public void Release()
		{
			if (!this.pressed)
				return;
			
			pressed = false;
			animation[keyPressAnimation].speed = -1f;
			animation.Play(keyPressAnimation);
			blurAnimation.Play(keyBlurOffAnimation);
        }
    }

    public Key[] keys;
    public bool waitingForInput;
	public GameObject menuPiano;
	
	public Transform text;
    public Transform pianoText;
    public Transform corner;
    public Camera cam3d;

    void Awake()
    {
        // Projects the 3D camera's corner marker to screen space and then into main-camera world
        // space. This puts text at the corner's x, with pianoText 5.12 units above it.
        Vector3 cpos3d = this.cam3d.WorldToScreenPoint(corner.position);
        cpos3d = Camera.main.ScreenToWorldPoint(cpos3d);
        Vector3 pos = this.text.position;
        pos.x = cpos3d.x;
        this.text.position = pos;
        pos.y += 5.12f;
        this.pianoText.position = pos;
        this.ConnectKeysEvents();
        this.LoadInput();
    }

    void ConnectKeysEvents()
    {
        for (int i = 0; i < keys.Length; i++)
            keys[i].BroadcastCollider.Input += new BroadcastCollider.InputEventHandler(this.Piano_Input);
    }

    void DisconnectKeysEvents()
    {
        for (int i = 0; i < keys.Length; i++)
            keys[i].BroadcastCollider.Input -= new BroadcastCollider.InputEventHandler(this.Piano_Input);
    }

    /// <summary>
    /// Only the start of a touch counts. Disconnecting all key handlers stops a second key from
    /// being pressed until a letter arrives or input is cancelled.
    /// </summary>
    void Piano_Input(InputPhase inputPhase, BroadcastCollider broadcastCollider)
    {
        if (inputPhase != InputPhase.InputBegan)
            return;

        for (int i = 0; i < keys.Length; i++)
        {
            if (keys[i].BroadcastCollider.Equals(broadcastCollider))
            {
                DisconnectKeysEvents();
                keys[i].Press();
                waitingForInput = true;
                break;
            }
        }
    }

    public void SaveInput()
    {
		var keyCodes = new List<int>();
        for (int i = 0; i < this.keys.Length; i++)
			keyCodes.Add((int)keys[i].keyCode);
		ProgressManager.Instance.KeyCodes=keyCodes;
		BonusNote.InitKeyCodes();
	}
	
	public void LoadInput()
	{
		List<int> keyCodes = ProgressManager.Instance.KeyCodes;
		for (int i = 0; i < this.keys.Length; i++)
			this.keys[i].SetKeyCode(keyCodes[i], true); 
		BonusNote.InitKeyCodes();
	}
	
    protected override void Update()
    {
        base.Update();
        if (!waitingForInput)
            return;

        // Only a single lowercase letter typed in one frame is accepted. For example, typing 'q'
        // first strips 'q' from whichever other key had it, then binds 'q' to the pressed key,
        // releases that key and reconnects the handlers.
        if (Input.inputString.Length == 1)
        {
            if (Input.inputString[0] >= 'a' && Input.inputString[0] <= 'z')
            {
                waitingForInput = false;
                for (int i = 0; i < this.keys.Length; i++)
                {
                    if (this.keys[i].EqualsKeyCode(Input.inputString[0]))
                        break;
                }
                for (int i = 0; i < this.keys.Length; i++)
                {
                    if (this.keys[i].SetKeyCode(Input.inputString[0], false))
                    {
                        this.keys[i].Release();
                        this.ConnectKeysEvents();
                        break;
                    }
                }
            }
        }
        else if (Input.GetKey(KeyCode.Escape))
        {
            // Escape abandons the change: the pressed key shows its previous code again, is
            // released, and the handlers are reconnected.
            this.waitingForInput = false;
            for (int i = 0; i < this.keys.Length; i++)
            {
                if (this.keys[i].Revert())
                {
                    this.keys[i].Release();
                    this.ConnectKeysEvents();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Does the same revert as Escape, so a key left pressed is restored before the menu closes.
    /// </summary>
    public void CancelInput()
    {
        this.waitingForInput = false;
        for (int i = 0; i < keys.Length; i++)
        {
            if (keys[i].Revert())
            {
                keys[i].Release();
                ConnectKeysEvents();
                break;
            }
        }
    }
	
	/// <summary>
	/// Resets the scales, then passes the piano and the two texts to Show with delays of 0.05, 0.1
	/// and 0.15.
	/// </summary>
	public override void  OnEnable()
	{
		base.OnEnable();
		menuPiano.transform.localScale=Vector3.one*0.82f;
		
		text.localScale=Vector3.one;
		pianoText.localScale=Vector3.one;
		
		this.Show(this.menuPiano, 0.05f);
		
		this.Show(text.gameObject, 0.1f);
		this.Show(pianoText.gameObject, 0.15f);
	}
	
	protected override void GoBack(BaseButton btn)
	{
        // Cancelling first makes sure a half-edited key is reverted before the codes are saved.
        if (this.waitingForInput)
            this.CancelInput();
		this.SaveInput();
        base.GoBack(btn);
    }
}
