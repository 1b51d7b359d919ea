using System.Collections.Generic;
using UnityEngine;

public class BonusNote
{
	/// <summary>
	/// The note keys, one a piano key.
	/// </summary>
	public static KeyCode[] keyCodes;

	public static void InitKeyCodes()
	{
		List<int> saved = ProgressManager.Instance.KeyCodes;
		keyCodes = new KeyCode[saved.Count];
		for (int i = 0; i < saved.Count; i++)
			keyCodes[i] = (KeyCode)saved[i];
	}
}
