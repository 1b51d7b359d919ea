/*
 * Plays a soundtrack and shows one of several planes at a time, switching to the next plane
 * whenever playback passes the next entry of times. A tap, key or click after the first half
 * second opens a URL once. After the audio has played and stopped, a later input loads the menu
 * intro.
 */
using UnityEngine;
							

public class SteamDemoScene : MonoBehaviour 
{
	public AudioSource mainAudioSource;
	public GameObject[] planes;
	public float[] times;

	bool wasPlaying;
	protected int index;
	bool fadedOut;
	bool urlVisited;

	void Start()
	{
		for(int i = 1; i<planes.Length; i++)
			planes[i].SetActive(false);
		ProgressManager.Instance.Initialize();
		ProgressManager.Instance.FadeIn(this.onFadeFin, 0.3f);
	}
	
	void onFadeFin()
	{
		this.index = 0;
		this.mainAudioSource.Play();
	}
	
	void Update()
	{
		if(!urlVisited && Time.timeSinceLevelLoad > 0.5f && (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began || Input.anyKeyDown || Input.GetMouseButtonDown(0)))
		{
			urlVisited = true;
			Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
			return;
		}
		if(this.mainAudioSource.isPlaying)
		{
			this.wasPlaying = true;
			// index counts both the passed times and the shown plane. For example, with times {5,
			// 9}, plane 0 shows until 5 s, plane 1 until 9 s, and then plane 2.
			if(this.index < this.times.Length && this.mainAudioSource.time >= this.times[this.index])
			{
				this.planes[this.index].SetActive(false);
				this.index++;
				if(this.index < this.planes.Length)
				{
					this.planes[this.index].SetActive(true);
				}
			}
		}
		else
		{
			if(this.wasPlaying && !fadedOut && Time.timeSinceLevelLoad > 0.5f && (Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began || Input.anyKeyDown || Input.GetMouseButtonDown(0)))
			{
				if(!urlVisited)
				{
					urlVisited = true;
					Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
					return;
				}
				fadedOut = true;
				ProgressManager.Instance.SelectLevel(Level.Menu, LevelStage.Intro);
				ProgressManager.Instance.LoadNextStage();
			}
		}
	}
}
