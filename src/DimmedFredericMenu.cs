/*
 * Cross-fades a dimmed Frederic renderer, a normal Frederic renderer and the ray renderers toward
 * the alpha chosen by SetDimEnabled. Awake caches the material of each renderer and the _Color
 * property id. Update eases the dimmed alpha toward targetAlpha and the normal alpha toward a
 * target derived from it. Update stops running once both alphas are within 0.01 of targetAlpha.
 * The note particles emit only in Normal mode.
 */
using System;
using UnityEngine;

public class DimmedFredericMenu : MonoBehaviour
{
	private static DimmedFredericMenu instance;
    /// <summary>
    /// Finds the scene instance on first use. If none exists, it logs a warning and returns null,
    /// so the search is tried again on the next access.
    /// </summary>
    public static DimmedFredericMenu Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType(typeof(DimmedFredericMenu)) as DimmedFredericMenu;
                if (instance == null)
                {
                    if(DebuggerLog.Exception) Debug.LogWarning("DimmedFredericMenu cannot be found");
                    return null;
                }
                instance.Initialize();
            }

            return instance;
        }
    }
	
	private Menu.DimMode mode=Menu.DimMode.Normal;
	public ParticleSystem notesParticles;
	public Renderer fredericDimmed;
	public Renderer fredericNormal;
	public Transform rays;
	private Material dimmedMat;
	private Material normalMat;
	private Material[] rayMats;
	private float targetAlpha;
	/// <summary>
	/// Lerp rate factor: 4 for Dimmed and Normal, 8 for NotVisible.
	/// </summary>
	private float speed=4;
	private int colorPropertyID;
	bool working;
	
	
	public void Initialize()
	{}
	

	void Awake()
	{
        working = true;
		dimmedMat = fredericDimmed.material;
        normalMat = fredericNormal.material;
		
		var rs = rays.GetComponentsInChildren<Renderer>();
		var mats = new System.Collections.Generic.List<Material>();
		foreach(var r in rs)
            mats.Add(r.material);
		rayMats=mats.ToArray();
		
        colorPropertyID = Shader.PropertyToID("_Color");
	}
	
	public void SetDimEnabled(Menu.DimMode dimMode)
	{
        if(DebuggerLog.Menu) Debug.Log("SetDimEnabled " + dimMode);
        // DontChange leaves the mode and any fade in progress untouched.
        if (dimMode == Menu.DimMode.DontChange)
            return;
        working = true;
        mode = dimMode;
        switch (mode)
        {
            case Menu.DimMode.Dimmed:
                notesParticles.enableEmission = false;
                speed = 4;
                targetAlpha = 1;
                break;
            case Menu.DimMode.Normal:
                notesParticles.enableEmission = true;
                speed = 4;
                targetAlpha = 0;
                break;
            case Menu.DimMode.NotVisible:
                notesParticles.enableEmission = false;
                speed = 8;
                targetAlpha = 0;
                break;
        }
	}
	
	void Update()
    {
        if (!working)
            return;

		var color = dimmedMat.GetColor(colorPropertyID);
        // Each frame closes a Time.deltaTime*speed share of the remaining gap. At 60 fps and speed
        // 4, that is about 6.7% per frame.
        var alpha = Mathf.Lerp(color.a, this.targetAlpha, Time.deltaTime * speed);
        // In Dimmed mode the normal renderer follows the dimmed alpha. In the other modes it takes
        // the complement, so the two renderers cross-fade.
        var normalTarget = mode==Menu.DimMode.Dimmed ? alpha : 1 - alpha;
        // Snapping within 0.01 ends the otherwise endless approach.
        var dimmedSettled = Mathf.Abs(alpha - this.targetAlpha) < 0.01f;
        if (dimmedSettled)
            alpha = targetAlpha;
		
        color.a = alpha;
		dimmedMat.SetColor(colorPropertyID, color);
		
        color = normalMat.GetColor(colorPropertyID);
        var normalAlpha = Mathf.Lerp(color.a, normalTarget, Time.deltaTime * speed);
        // The normal alpha's settled test is measured against targetAlpha, not against
        // normalTarget.
        var normalSettled = Mathf.Abs(normalAlpha - this.targetAlpha) < 0.01f;
        if (normalSettled)
            normalAlpha = targetAlpha;
        color.a = normalAlpha;
        normalMat.SetColor(colorPropertyID, color);
		
		// The rays always take the normal renderer's alpha.
		for(int i=0; i<rayMats.Length; i++)
		{
	        color = rayMats[i].GetColor(colorPropertyID);
	        color.a = normalAlpha;
	        rayMats[i].SetColor(colorPropertyID, color);
		}
        if (dimmedSettled && normalSettled)
            this.working = false;
    }
}
