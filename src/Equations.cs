using System;
using UnityEngine;

public static class Equations
{
	/// <summary>
	/// The eased point at that time: start at 0, end at duration.
	/// </summary>
	public static Vector3 ChangeVector(float time, Vector3 start, Vector3 end, float duration, Ease ease)
	{
		float t = time / duration;
		if (t <= 0)
			return start;
		if (t >= 1)
			return end;
		// EaseOutElastic: overshoots the end, then settles on it in shrinking swings.
		float factor = (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3)) + 1;
		return start + (end - start) * factor;
	}
}
