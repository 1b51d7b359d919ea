using System;
using UnityEngine;

/// <summary>
/// The Player's debug keys: F1, or its on-screen button, flips the cheats.
/// </summary>
public class DebugKeys : MonoBehaviour
{
	private DebugOnScreenKey cheats = new DebugOnScreenKey(KeyCode.F1, "Cheats", new Action(DebugKeys.FlipCheats));

	void Update()
	{
		this.cheats.Update();
	}

	void OnGUI()
	{
		this.cheats.OnGUI();
	}

	static void FlipCheats()
	{
		ProgressManager.cheats = !ProgressManager.cheats;
	}
}
