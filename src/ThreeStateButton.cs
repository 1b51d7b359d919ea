/*
 * A PushButton that starts in a pushed look and toggles between pushed and normal each time it is
 * deselected, whether after a click or a focus-off. For example, with a normal scale of 1 the
 * targets are 0.8 when pressed and 0.9 when pushed.
 */
using UnityEngine;
							
							
public class ThreeStateButton : PushButton 
{
	protected Vector3 pushedScale;
	protected Color pushedColor = new Color(0.8f, 0.8f, 0.8f);
	
	public float pushedScaleRatio = 0.9f;
	
	private bool pushed;
	
	public override void Awake()
	{
		base.Awake();
		pushedScale = normalScale * pushedScaleRatio;
		pushed = true;
		currentScale = pushedScale;
		currentColor = pushedColor;
	}
	
	public override void SetSelected(bool selected)
	{
		if(selected)
		{
			this.currentScale = selectedScale;
			this.currentColor = selectedColor;
			state = BaseButton.ButtonState.Pressed;
		}
		else
		{
			pushed = !pushed;
			if(pushed)
			{
				this.currentScale = pushedScale;
				this.currentColor = pushedColor;
			}
			else
			{
				this.currentScale = normalScale;
				this.currentColor = normalColor;
			}
			state = BaseButton.ButtonState.Normal;
		}
	}
}
