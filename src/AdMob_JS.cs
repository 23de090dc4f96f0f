/*
 * Draws an on-screen button; each click calls a static Java method on an Android activity class
 * and logs it.
 */
using UnityEngine;

public class AdMob_JS : MonoBehaviour {
	
	public void OnGUI () {
		if (GUI.Button (new Rect (Screen.width / 2, 10, 150, 100), "I am a button")) {
			print ("You clicked the button!");
			
			using AndroidJavaClass jc = new AndroidJavaClass ("com.torrivik.torrivikdance.TorriVikDanceActivity");
			jc.CallStatic ("callFromUnity");
			
			print ("jo= " + jc);
		}
	}
}
