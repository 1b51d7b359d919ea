/*
 * Each time the object is enabled, it shows the sprite for the saved level and the marker for the
 * saved difficulty. Both values come from ProgressManager.
 */
using UnityEngine;

public class ContinueIndicator : MonoBehaviour {
	public Sprite[] levelSprites;
	public GameObject[] difficulties;
	public SpriteRenderer spriteRen;
	
	public void OnEnable() {
		int index = (int) ProgressManager.Instance.LastRunningState;
		if(DebuggerLog.Menu) Debug.Log("LEVEL " + index);
		// A level index outside the sprite array falls back to sprite 0.
		if(index < 0 || index >= this.levelSprites.Length) index = 0;
		spriteRen.sprite = levelSprites[index];
		
		int diffId = (int) ProgressManager.Instance.SaveDifficulty;
		// Exactly four difficulty objects are expected. Only the one whose index equals the saved
		// difficulty id stays active.
		for (int i = 0; i < 4; i++)
			difficulties[i].SetActive(i==diffId);
		
	}
}
