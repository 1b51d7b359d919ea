/*
 * Whenever the required BroadcastCollider reports that input began, calls the method named
 * MethodToInvoke on Target through MonoBehaviour.Invoke with zero delay.
 */
using UnityEngine;

[RequireComponent(typeof(BroadcastCollider))]
public class InvokeButton : MonoBehaviour {
	public string MethodToInvoke;
	public MonoBehaviour Target;
	
	void Start()
	{
        this.GetComponent<BroadcastCollider>().InputBegan += new BroadcastCollider.InputBeganEventHandler(ButtonPressed);
	}
	
	void ButtonPressed()
	{
		Target.Invoke(MethodToInvoke, 0);
	}
}
