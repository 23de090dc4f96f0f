/*
 * Spins this object about its local x axis each frame while animation is enabled, which Awake
 * turns on; other scripts call start_ani and stop_ani and set walk_speed.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundStart : MonoBehaviour {
	public GameObject Baby;
	
	private Baby Baby_Script; 

	public float walk_speed = 20;
	private float run_speed = 8;
	private float speed;

	private bool enable_ani;

	private int direction_left_right = 1;
	
	public Material back_mat;
	
	public virtual void Awake() {
		Baby_Script = (Baby) (Baby.GetComponent("Baby"));
		start_ani();
	}
	
	public virtual void start_ani() {
		enable_ani = true;
	}
	public virtual void stop_ani() {
		enable_ani = false;
	}

	public virtual void Update() {
		// Read again each frame, so a new walk_speed applies on the next Update. The turn is in
		// degrees per frame and is not scaled by Time.deltaTime.
		speed = walk_speed;
		
		if (enable_ani) {
			if (direction_left_right == 0) transform.Rotate(speed, 0, 0);
			if (direction_left_right == 1) transform.Rotate(-speed, 0, 0);
		}

	}
	
}
