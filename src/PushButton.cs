/*
 * Turns BroadcastCollider input phases into a pressed look, focus events and a click, and eases
 * the scale and font colour toward a target every frame. Awake works out the normal and pressed
 * scales and finds the collider, Start subscribes to it, and SetSelected sets the targets that
 * Update moves toward. A release sooner than MINIMUM_BUTTON_TIME after the press does not click at
 * once. Instead it blocks input through TraceCollider and leaves Update to finish the click once
 * that time has passed.
 */
using UnityEngine;
using System.Collections;
							

public class PushButton : BaseButton 
{
	public BroadcastCollider bcoll;
	
	public const float MINIMUM_BUTTON_TIME = 0.3f;
	public Renderer fontRenderer;
	public Transform scaleTransform;

	protected BaseButton.ButtonState state;
	protected bool _waiting;
	protected bool _beganSend;
	protected bool _pressed;
	protected float timeCur;
	
	protected Vector3 normalScale;
	protected Vector3 selectedScale;
	protected Vector3 currentScale;
	protected Material fontMaterial;
	
	protected Color normalColor = new Color(1f, 1f, 1);
	protected Color selectedColor = new Color(0.5f, 0.5f, 0.5f);
	protected Color currentColor;
	
	public float selectedScaleRatio = 0.8f;
	public Vector3 startScale = Vector3.one;
	
	public bool clickSound = true;
	public bool enableInputOnRelease = true;
	
	public override void Awake()
	{
		this.currentColor = this.normalColor;
		
		if(this.scaleTransform == null)
		{
			scaleTransform = transform;
		}
		// A negative x in startScale means the transform's current local scale is kept. For
		// example, a scale of 1 with selectedScaleRatio 0.8 gives a pressed scale of 0.8.
		normalScale = this.startScale.x < 0?this.scaleTransform.localScale:this.startScale;
		selectedScale = normalScale * selectedScaleRatio;
		currentScale = normalScale;
		if(fontRenderer != null)
		{
			fontMaterial = fontRenderer.material;
		}
		// Falls back on a BroadcastCollider on the same object, since AttachButton needs one by
		// Start.
		if(this.bcoll==null)
			this.bcoll = GetComponent<BroadcastCollider>();
	}
	
	public override void Start()
	{
		this.AttachButton();
	}
	
	public void AttachButton()
	{
		this.bcoll.Input += bcoll_Input;
	}
	
	public void DetachButton()
	{
		this.bcoll.Input -= this.bcoll_Input;
	}
	
	void bcoll_Input (InputPhase inputPhase, BroadcastCollider broadcastCollider)
	{
		// Every phase is ignored while a short press waits for Update to complete it.
		if(this._waiting)
			return;
		if(!this._pressed && (inputPhase==InputPhase.InputBegan||inputPhase==InputPhase.InputFocusOn))
		{
			this._beganSend = true;
			this._pressed = true;
			this.SetSelected(true);
			this.timeCur = Time.realtimeSinceStartup;
			this.OnFocusOn(this);
		}
		else if(inputPhase==InputPhase.InputEnded || inputPhase==InputPhase.InputFocusOff)
		{
			if(this._pressed)
			{
				this._pressed = false;
				if(inputPhase==InputPhase.InputEnded)
				{
					// timeCur is stamped at the press. For example, a release 0.2 s later takes
					// the else branch, and the click fires about 0.1 s afterwards from Update.
					if(Time.realtimeSinceStartup - this.timeCur > PushButton.MINIMUM_BUTTON_TIME)
					{
						this.SetSelected(false);
						this._beganSend = false;
						if(!this.enableInputOnRelease)
							TraceCollider.Instance.DisableInput();
						OnClick(this);
					} else {
						TraceCollider.Instance.DisableInput();
						_waiting = true;
					}
					
				} else {
					// A focus-off while pressed cancels the press without a click.
					OnFocusOff(this);
					this.SetSelected(false);
				}
			}
		}
	}

	public void SimFocusOn()
	{
			this._beganSend = true;
			this._pressed = true;
			this.SetSelected(true);
			this.timeCur = Time.realtimeSinceStartup;
	}

	public void SimFocusOff()
	{
		this._pressed = false;
		this.SetSelected(false);
	}

	public void SimClick()
	{
		this.SetSelected(false);
		this._beganSend = false;
		if(!this.enableInputOnRelease)
			TraceCollider.Instance.DisableInput();
		OnClick(null);
	}

	
	protected override void Update()
	{
		if(this._waiting)
		{
			// When enableInputOnRelease is false, input stays disabled here, the same as in the
			// immediate-click path.
			if(Time.realtimeSinceStartup - this.timeCur > PushButton.MINIMUM_BUTTON_TIME)
			{
				if(this.enableInputOnRelease)
					TraceCollider.Instance.EnableInput();
				this._waiting = false;
				this.SetSelected(false);
				this._beganSend = false;
				OnClick(this);
			}
		}
		// Eases toward the targets set by SetSelected at a rate of 18 times
		// ProgressManager.deltaTime per frame.
		scaleTransform.localScale = Vector3.Lerp(scaleTransform.localScale, currentScale, ProgressManager.deltaTime * 18f);
		if(fontMaterial!=null)
			fontMaterial.color = Color.Lerp(fontMaterial.color, currentColor, ProgressManager.deltaTime*18f);
	}
	
	public override void SimulateClick()
	{
		StartCoroutine(SimulateClickCoroutine());
	}
	
	/// <summary>
	/// Shows the pressed look for 0.6 s with input blocked, then clicks with a null sender and
	/// re-enables input whatever enableInputOnRelease is.
	/// </summary>
	IEnumerator SimulateClickCoroutine()
	{
		TraceCollider.Instance.DisableInput();
		
		 _beganSend = true;
		 _pressed = true;
		SetSelected(true);
		yield return new WaitForSeconds(PushButton.MINIMUM_BUTTON_TIME + 0.3f);
		SetSelected(false);
		_beganSend = false;
		OnClick(null);
		
		TraceCollider.Instance.EnableInput();
	}
	
	public virtual void SetSelected(bool selected)
	{
		if(selected)
		{
			this.currentScale = selectedScale;
			this.currentColor = selectedColor;
			state = BaseButton.ButtonState.Pressed;
		}
		else
		{
			this.currentScale = normalScale;
			this.currentColor = normalColor;
			state = BaseButton.ButtonState.Normal;
		}
	}
	

}
