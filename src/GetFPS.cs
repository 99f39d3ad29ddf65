/*
 * Measures the average frame rate over one interval after Start and maps it to a quality tier:
 * below 10, 10 to 25, or above 25. It passes the matching localized quality entry to
 * Options.OnQualityChange, then disables itself.
 */
using UnityEngine;

public class GetFPS : MonoBehaviour {

	public float updateInterval = 0.5f;
    private float accum = 0;
    private int frames = 0;
    private float timeleft;
    private int[] QulityFPSLevels = new int[] { 10, 25 };
	public float FPS;
	int Quality;
    // Use this for initialization
    void Start()
    {

        timeleft = updateInterval;

    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds that frame's timeScale-adjusted frame rate. For example, a 0.02 s frame at
        // timeScale 1 adds 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0)
        {
            FPS = accum / frames;
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
			if(FPS < QulityFPSLevels[0])
			{
			Quality = 0;
			}
			else if(FPS >= QulityFPSLevels[0] && FPS <= QulityFPSLevels[1])
			{
			Quality = 1;
			}
			else if(FPS > QulityFPSLevels[1])
			{
			Quality = 2;
			}
			Debug.Log("FPS = "+FPS+" Quality "+Quality);
			Options.instance.OnQualityChange(LocalizationNFD.instance.options_qualities()[Quality]);
			this.enabled = false;
        }
    }
}
