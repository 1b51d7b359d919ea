/*
 * Moves the object's x to the right edge of the main orthographic camera at Start and again on
 * each screen resolution change. Also offers static helpers that give both edges and an aspect
 * scale factor.
 */
using UnityEngine;

public class EdgeSnap : MonoBehaviour {
	
	void Start ()
	{
	    Snap();
		FredericScreenManager.Instance.ScreenResolutionChanged += Snap;
	}
	
	public void Snap()
	{
	    // Half the view width is orthographicSize times aspect. With size 5 and aspect 16/9, the
	    // edge sits 8.89 units right of the camera.
	    float x = Camera.main.transform.position.x + Camera.main.orthographicSize * Camera.main.aspect;
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}
	
	public static float LeftEdge
	{
		get {
	    	return Camera.main.transform.position.x - Camera.main.orthographicSize * Camera.main.aspect;
		}
	}
	
	public static float RightEdge
	{
		get {
	    	return Camera.main.transform.position.x + Camera.main.orthographicSize * Camera.main.aspect;
		}
	}
	
	/// <summary>
	/// Ratio of the current aspect to a reference aspect. For example, 16/9 over 4/3 gives 1.33.
	/// </summary>
	public static float ScaleFactorFrom(float originalAspect){
		return Camera.main.aspect/originalAspect;
	}
}
