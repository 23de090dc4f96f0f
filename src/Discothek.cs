/*
 * Runs the disco lighting effect. discoStart lights the lens flare, starts the background spinning
 * and arms the strobe. Update then starts discoStroboOn whenever strobo_on is set and clears the
 * flag. discoStroboOn picks random flare settings, waits, then starts discoStroboOff.
 * discoStroboOff darkens the flare, waits, and re-arms strobo_on unless discoStop has set
 * strobo_off, so the light blinks until it is stopped. Colors are stored as 0xRRGGBB integers.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Discothek : MonoBehaviour {
	public GUISkin mySkin;
	
	public Baby Baby_Script;
	public BackgroundStart BackgroundStart_Script;
	public GameObject DiscoLight_1;
	public LensFlare DiscoLight_1_LensFlare;

	private Array light_pos = new Array(new object[]{4.5f, 0, -4.5f});
	private Array lens_colors = new Array(new object[]{16254213, 16777215, 519523, 462061, 15534058, 15396103});
	
	private Array strobo_length = new Array(new object[]{0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f});
	private Array back_colors = new Array(new object[]{8750469, 10066329});

	/// <summary>
	/// Indexed by Baby_Script.dance_counter, as strobo_length is, so the counter must stay within
	/// each array's length.
	/// </summary>
	private Array back_rotate_speed = new Array(new object[]{4, 20, 4, 10, 4, 15, 10, 20, 20, 4, 4, 15, 4, 4, 10, 20, 2, 20, 20, 20, 4, 10, 10, 25, 10});
	
	public virtual void Start() {
		discoLight_1_Off();
		backgroundRotateOff();
	}

	public virtual void setBackgroundRotateSpeed() {
		BackgroundStart_Script.walk_speed = RuntimeServices.UnboxSingle(back_rotate_speed[Baby_Script.dance_counter]);
	}

	public virtual void setBackgroundRotateSpeedStart() {
		BackgroundStart_Script.walk_speed = 4f;
	}

	public virtual void discoStart() {
		DiscoLight_1_LensFlare.enabled = true;
		discoLight_1_On();
		backgroundRotateOn();
		// Clearing strobo_off here lets a strobe that discoStop ended start again.
		strobo_on = true;
		strobo_off = false;
	}

	public virtual void discoStop() {
		discoLight_1_Off();
		// A strobe cycle already under way still runs to its end with the light off. It just
		// doesn't re-arm.
		strobo_off = true;
	}

	public virtual void discoFightArea() {
		BackgroundStart_Script.back_mat.color = HexToRGB(RuntimeServices.UnboxInt32(back_colors[0]));
	}

	public virtual void discoLight_1_On() {
		float new_lens_flare_value = Random.Range(0.5f, 4.5f);
		DiscoLight_1_LensFlare.brightness = new_lens_flare_value;
		// Random.Range with ints excludes the upper bound, so the index is always a valid element.
		int element = Random.Range(0, lens_colors.length);
		DiscoLight_1_LensFlare.color = HexToRGB(RuntimeServices.UnboxInt32(lens_colors[element]));
		
		// Picks one of the three x positions in light_pos.
		int elementx = Random.Range(0, 3);
		Vector3 position = DiscoLight_1.transform.position;
		position.x = RuntimeServices.UnboxSingle(light_pos[elementx]);
		DiscoLight_1.transform.position = position;
		
		int back_element = Random.Range(0, back_colors.length);
		BackgroundStart_Script.back_mat.color = HexToRGB(RuntimeServices.UnboxInt32(back_colors[back_element]));
	}

	public virtual void discoLight_1_Off() {
		DiscoLight_1_LensFlare.brightness = 0f;
	}

	public virtual void backgroundRotateOn() {
		BackgroundStart_Script.start_ani();
	}

	public virtual void backgroundRotateOff() {
		BackgroundStart_Script.stop_ani();
	}

	public virtual IEnumerator discoStroboOn() {
		discoLight_1_On();
		yield return new WaitForSeconds(RuntimeServices.UnboxSingle(strobo_length[Baby_Script.dance_counter]));
		StartCoroutine(discoStroboOff());
	}

	public virtual IEnumerator discoStroboOff() {
		discoLight_1_Off();
		yield return new WaitForSeconds(RuntimeServices.UnboxSingle(strobo_length[Baby_Script.dance_counter]));
		// Update sees the flag on its next frame and starts the next blink, so each cycle is on,
		// then off, for a strobo_length interval each.
		if (!strobo_off) strobo_on = true;
	}

	private bool strobo_on;
	private bool strobo_off;

	public virtual void Update() {
		if (strobo_on) {
			StartCoroutine(discoStroboOn());
			strobo_on = false;
		}
	}
	
	/// <summary>
	/// Masks and shifts out each 8-bit channel. For example, 0x102030 gives r=16/255, g=32/255 and
	/// b=48/255, with full alpha.
	/// </summary>
	public virtual Color HexToRGB(int pColor) {
		return new Color {r = ((pColor & 16711680) >> 16) / 255f, 
		g = ((pColor & 65280) >> 8) / 255f, b = (pColor & 255) / 255f, a = 1f};
	}

}
