/*
 * Shows the average frames per second on the attached GUIText, refreshing every updateInterval
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class FramesPerSecond : MonoBehaviour {
	public float updateInterval = 0.5f;
	private float accum;
	
	private int frames;
	private float timeleft;
	
	public virtual void Start() {
		if (!guiText) {
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		
		timeleft = updateInterval;
	}
	
	public virtual void Update() {
		timeleft -= Time.deltaTime;
		// Adds this frame's instant rate. For example, a deltaTime of 0.02 at timeScale 1 adds 50,
		// and the per-frame average is what gets shown.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		
		if (timeleft > 0) return;

		guiText.text = (accum / frames).ToString("f2");
		timeleft = updateInterval;
		accum = 0;
		frames = 0;
	}
	
}
