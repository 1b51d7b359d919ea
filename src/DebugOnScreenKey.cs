/*
 * Binds one debug action to both a keyboard key and an on-screen IMGUI button. The owner must call
 * OnGUI and Update each frame, and either path runs the same command through Execute.
 */
using UnityEngine;
							

public class DebugOnScreenKey
{
	public KeyCode keycode;
	public string text;
	public System.Action command;
	public float width;
	protected GUIContent content;
	
	public DebugOnScreenKey(KeyCode keycode, string text, System.Action command, float width = -1f)
	{
		this.keycode = keycode;
		this.text = text;
		this.command = command;
		// Any negative width, including the default -1, becomes 200.
		this.width = width < 0f ? 200f : width;
		this.content = new GUIContent(keycode.ToString() + " " + text);
	}
	
	public void OnGUI()
	{
		if(GUILayout.Button(this.content, GUILayout.Width(this.width)))
		{
			Execute();
		}
	}
	
	public void Update()
	{
		if(Input.GetKeyDown(this.keycode))
			Execute();
	}
	
	public void Execute()
	{
		if(this.command!=null)
			this.command();
	}
}
