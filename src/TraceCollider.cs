using UnityEngine;

/// <summary>
/// The scene's input switch; made on first use and gone with the level.
/// </summary>
public class TraceCollider : MonoBehaviour
{
	private static TraceCollider instance;
	public static TraceCollider Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("TraceCollider").AddComponent<TraceCollider>();
			return instance;
		}
	}

	private bool disabled;

	public void DisableInput()
	{
		this.disabled = true;
	}

	public void EnableInput()
	{
		this.disabled = false;
	}

	public bool IsDisabled()
	{
		return this.disabled;
	}
}
