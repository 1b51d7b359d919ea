using UnityEngine;

public abstract class BaseButton : MonoBehaviour
{
	public enum ButtonState
	{
		Normal,
		Pressed
	}

	public delegate void ClickEventHandler(BaseButton source);

	public event ClickEventHandler Click;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	public abstract void SimulateClick();

	/// <summary>
	/// A null source is a simulated click, sent as coming from this button.
	/// </summary>
	protected void OnClick(BaseButton source)
	{
		if (this.Click != null)
			this.Click(source != null ? source : this);
	}

	protected virtual void OnFocusOn(BaseButton source)
	{
	}

	protected virtual void OnFocusOff(BaseButton source)
	{
	}
}
