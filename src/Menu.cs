using System.Collections;
using UnityEngine;

public class Menu : MonoBehaviour
{
	public enum DimMode
	{
		Normal,
		Dimmed,
		NotVisible,
		DontChange
	}

	public DimMode dimMode;
	public BaseButton backButton;
	public Menu previousMenu;

	/// <summary>
	/// Hands the dim mode to the backdrop, when the scene has one.
	/// </summary>
	public virtual void OnEnable()
	{
		if (this.dimMode != DimMode.DontChange && DimmedFredericMenu.Instance != null)
			DimmedFredericMenu.Instance.SetDimEnabled(this.dimMode);
	}

	void Start()
	{
		if (this.backButton != null)
			this.backButton.Click += new BaseButton.ClickEventHandler(this.GoBack);
	}

	protected virtual void Update()
	{
	}

	/// <summary>
	/// Pops the target in from zero to its scale after the delay, as a help item shows.
	/// </summary>
	public void Show(GameObject target, float delay)
	{
		StartCoroutine(this.ShowTarget(target, delay));
	}

	private IEnumerator ShowTarget(GameObject target, float delay)
	{
		float totalTime = 1;
		Vector3 localScale = target.transform.localScale;
		target.transform.localScale = Vector3.zero;
		yield return new WaitForSeconds(delay);

		for (float time = 0; time <= totalTime; time += Time.deltaTime)
		{
			target.transform.localScale = Equations.ChangeVector(time, Vector3.zero, localScale, totalTime, Ease.EaseOutElastic);
			yield return 0;
		}
		target.transform.localScale = localScale;
	}

	protected virtual void GoBack(BaseButton btn)
	{
		gameObject.SetActive(false);
		if (this.previousMenu != null)
			this.previousMenu.gameObject.SetActive(true);
	}
}
