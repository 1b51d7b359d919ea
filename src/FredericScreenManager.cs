/*
 * Polls the screen size every frame and raises ScreenResolutionChanged once per change, comparing
 * against the size taken in Awake. The manager is made on the first Instance read.
 */
using System;
using UnityEngine;

/// <summary>
/// Tells its listeners when the screen resolution changes.
/// </summary>
public class FredericScreenManager : MonoBehaviour
{
	private static FredericScreenManager instance;
	public static FredericScreenManager Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("FredericScreenManager").AddComponent<FredericScreenManager>();
			return instance;
		}
	}

	public event Action ScreenResolutionChanged;

	private int width;
	private int height;

	void Awake()
	{
		this.width = Screen.width;
		this.height = Screen.height;
	}

	void Update()
	{
		// No event fires until width or height differ from the last size seen.
		if (this.width == Screen.width && this.height == Screen.height)
			return;
		this.width = Screen.width;
		this.height = Screen.height;
		if (this.ScreenResolutionChanged != null)
			this.ScreenResolutionChanged();
	}
}
