/*
 * Help popup that opens on a tap and moves through Hidden, Showing, Visible and Hiding. A tap on
 * the source collider that ends with no move report opens a Hidden item. Any item the static
 * current points to is hidden first, then this item scales in with an elastic ease over one
 * second. The close collider, or a call to Close, shrinks it to zero and deactivates it.
 * OnButtonMoved sets moved, so a drag does not open the item.
 */
using System;
using UnityEngine;
using System.Collections;

public class GameHelpItem : MonoBehaviour, IButtonNotification 
{
	public enum ItemState
	{
		Hidden,
		Showing,
		Visible,
		Hiding,
	}

	/// <summary>
	/// Only one item is open at a time. This field points to it, or is null.
	/// </summary>
	public static GameHelpItem current = null;

	[NonSerialized] public ItemState state;
	
	public BroadcastCollider sourceBColl;
	public BroadcastCollider closeBColl;
	
	private bool moved;
	private IEnumerator showRoutine;
	
	void Awake()
	{
		this.sourceBColl.Input += new BroadcastCollider.InputEventHandler(this.sourceBColl_Input);
        this.sourceBColl.userData = this;
		if (closeBColl != null){
			this.closeBColl.Input += new BroadcastCollider.InputEventHandler(this.closeBColl_Input);
		}
	}

	void Start()
	{
		gameObject.SetActive(false);
	}
	
	void closeBColl_Input(InputPhase inputPhase, BroadcastCollider broadcastCollider)
	{
		switch (inputPhase)
		{
			case InputPhase.InputBegan:
				this.Close();
				break;
		}
	}

	public void Close()
	{
		// Acts only while showing or visible, and stops the scale-in before hiding.
		if (state == ItemState.Visible || state == ItemState.Showing) {
			current = null;
			StopCoroutine(this.showRoutine);
			Hide();	
		}
	}

	void OnHiddenComplete(){
		gameObject.SetActive(false);
	}
	
	void sourceBColl_Input(InputPhase inputPhase, BroadcastCollider broadcastCollider)
	{
		switch (inputPhase)
		{
			case InputPhase.InputBegan:
				moved = false;
				break;
			case InputPhase.InputEnded:
				if (!moved && state==ItemState.Hidden){
					if (current != null)
					{
						// The item open before this one has its scale-in stopped and is hidden
						// before current is replaced.
						current.StopCoroutine(current.showRoutine);
						current.Hide();
					}
					
					current = this;
					gameObject.SetActive(true);
					// Scale is reset to one first because ShowButton reads it as the final size.
					transform.localScale = Vector3.one;
					this.Show(gameObject);
					
            	}
				break;
		}
	}
	
	protected void Show(GameObject target, float delay = 0)
	{
		this.showRoutine = this.ShowButton(target, delay);
		StartCoroutine(this.showRoutine);
	}
	
	private IEnumerator ShowButton(GameObject target, float delay)
	{
		state = ItemState.Showing;
		float time = 0;
		float totalTime = 1;
		Vector3 localScale = target.transform.localScale;
		// Sets the scale to the ease value at time 0 so the item does not appear at full size
		// during the delay.
		target.transform.localScale = Equations.ChangeVector(0, Vector3.zero, localScale, totalTime, Ease.EaseOutElastic);
		yield return new WaitForSeconds(delay);
		
		while (time <= totalTime)
		{
			target.transform.localScale = Equations.ChangeVector(time, Vector3.zero, localScale, totalTime, Ease.EaseOutElastic);
			time += Time.deltaTime;
			yield return 0;
			
			// The item counts as Visible halfway through the ease, so Close works before the
			// animation ends.
			if (state == ItemState.Showing && time >= 0.5f * totalTime)
				state = ItemState.Visible;
		}
		
		target.transform.localScale = localScale;
		yield return 0;
		
		state = ItemState.Visible;
	}
	
	public void Hide()
	{
		transform.localScale = Vector3.one;
		this.Hide(gameObject, 0, OnHiddenComplete);
	}
	
	protected void Hide(GameObject target, float delay = 0, Action fin = null)
	{
		StartCoroutine(this.HideButton(target, delay, fin));
	}
	
	IEnumerator HideButton(GameObject target, float delay, Action fin)
	{
		state = ItemState.Hiding;
		// Hiding is instant: scale goes to zero, then one frame later the state becomes Hidden and
		// the callback runs.
		target.transform.localScale = Vector3.zero;
		yield return 0;
		
		state = ItemState.Hidden;
		
		if (fin != null)
			fin();
	}

	public void OnButtonMoved(float delta)
	{
		this.moved = true;
	}
}
