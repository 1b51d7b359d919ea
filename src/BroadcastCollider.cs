using UnityEngine;

/// <summary>
/// Turns the engine's pointer messages on this object into input phases. Nothing is sent while
/// the trace collider has input disabled.
/// </summary>
public class BroadcastCollider : MonoBehaviour
{
	public delegate void InputEventHandler(InputPhase inputPhase, BroadcastCollider broadcastCollider);
	public delegate void InputBeganEventHandler();

	public event InputEventHandler Input;
	public event InputBeganEventHandler InputBegan;

	/// <summary>
	/// Told how far the pointer moved while dragging, when it is an IButtonNotification.
	/// </summary>
	public object userData;

	private Vector3 lastPosition;

	void OnMouseDown()
	{
		this.lastPosition = UnityEngine.Input.mousePosition;
		this.Send(InputPhase.InputBegan);
	}

	void OnMouseUp()
	{
		this.Send(InputPhase.InputEnded);
	}

	void OnMouseEnter()
	{
		this.Send(InputPhase.InputFocusOn);
	}

	void OnMouseExit()
	{
		this.Send(InputPhase.InputFocusOff);
	}

	void OnMouseDrag()
	{
		float delta = (UnityEngine.Input.mousePosition - this.lastPosition).magnitude;
		this.lastPosition = UnityEngine.Input.mousePosition;
		IButtonNotification notification = this.userData as IButtonNotification;
		if (delta > 0 && notification != null && !TraceCollider.Instance.IsDisabled())
			notification.OnButtonMoved(delta);
	}

	void Send(InputPhase inputPhase)
	{
		if (TraceCollider.Instance.IsDisabled())
			return;
		if (this.Input != null)
			this.Input(inputPhase, this);
		if (inputPhase == InputPhase.InputBegan && this.InputBegan != null)
			this.InputBegan();
	}
}
