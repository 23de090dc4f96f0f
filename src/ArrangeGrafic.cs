/*
 * Sizes and places either a GUITexture or a GUIText on screen once, at startup, depending on
 * is_gui_text. Awake fetches that component and the Baby script on the object tagged Player, and
 * Start needs both. For a texture, Baby's is_old_gen decides whether the inset shrinks by 40
 * percent or takes the texture's pixel size. scale2FullScreen can then stretch it to the screen,
 * and the anchor flags set its position. For text, the same anchor flags set only its pixel
 * offset.
 */
using UnityEngine;

public class ArrangeGrafic : MonoBehaviour {
	private Baby GameManager_Script; 
	private GUITexture grafic_gui; 
	private GUIText gui_text;
	public bool is_gui_text = false;
	
	public bool scale2FullScreen = false;
	public bool scale_grafic = false;
	public float scale_procent;
	
	public bool center_top = false;
	public bool left_top = false;
	public bool right_top = false;
	
	public bool center_middle = false;
	public bool left_middle = false;
	public bool right_middle = false;
	
	public bool center_bottom = false;
	public bool left_bottom = false;
	public bool right_bottom = false;
	
	public float offset_x = 0;
	public float offset_y = 0;
	
	public float oldgen_plus_offset_x = 0;
	public float oldgen_plus_offset_y = 0;
	
	public void Awake () {
			if(!is_gui_text)
				grafic_gui = (GUITexture)this.transform.GetComponent(typeof(GUITexture));
			else 
				gui_text = (GUIText)this.transform.GetComponent(typeof(GUIText));
			// This runs in both modes, so a scene without a Player-tagged object holding a Baby
			// component throws here.
			GameManager_Script = (Baby)GameObject.FindWithTag("Player").GetComponent(typeof(Baby));
	}
	
		public void Start () {
		if (!is_gui_text) {
			// Any scale_grafic or scale_procent set in the Inspector is overwritten here, so
			// is_old_gen alone decides the texture's size.
			if(GameManager_Script.is_old_gen) {
				scale_grafic = true;
				scale_procent = 40F;
			} else {
				scale_grafic = false;
				scale_procent = 0F;
			}
			
			Rect inset;
				// SCALE //
			if (scale_grafic) {
				// Example: a scale_procent of 40 gives a factor of 0.6, so a 200x100 inset becomes
				// 120x60. Rect is a struct, so each edited copy must be assigned back to
				// pixelInset.
				float new_procent = 100F - scale_procent;
				float new_procent_per = new_procent/100F;
				float new_width  = grafic_gui.pixelInset.width * new_procent_per;
				inset = grafic_gui.pixelInset;
				inset.width = new_width;
				grafic_gui.pixelInset = inset;
				float new_height = grafic_gui.pixelInset.height * new_procent_per;
				inset = grafic_gui.pixelInset;
				inset.height = new_height;
				grafic_gui.pixelInset = inset;
			} else {
				// Without scaling, the inset takes the texture's own pixel size and replaces any
				// size set in the editor.
				int width_grafic = grafic_gui.texture.width;
				inset = grafic_gui.pixelInset;
				inset.width = width_grafic;
				grafic_gui.pixelInset = inset;
				int height_grafic = grafic_gui.texture.height;
				inset = grafic_gui.pixelInset;
				inset.height = height_grafic;
				grafic_gui.pixelInset = inset;
			}
		
			// This runs after the sizing above, so full-screen size overrides both the scaled and
			// the native size.
			if (scale2FullScreen) {
				int scr_width = Screen.width;
				inset = grafic_gui.pixelInset;
				inset.width = scr_width;
				grafic_gui.pixelInset = inset;
				int scr_height = Screen.height;
				inset = grafic_gui.pixelInset;
				inset.height = scr_height;
				grafic_gui.pixelInset = inset;
			}
			
			// Each set flag rebuilds the inset from its current size plus offsets, and y counts up
			// from the bottom. If several flags are set, the last one checked wins. Example: on an
			// 800x480 screen, a 120x60 inset with center_top lands at x 340 and y 420 before
			// offsets.
			if(center_top) grafic_gui.pixelInset = new Rect(Screen.width/2 - grafic_gui.pixelInset.width/2 + offset_x,Screen.height - grafic_gui.pixelInset.height + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			if(left_top) grafic_gui.pixelInset = new Rect(0 + offset_x, Screen.height - grafic_gui.pixelInset.height + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			if(right_top) grafic_gui.pixelInset = new Rect(Screen.width - grafic_gui.pixelInset.width + offset_x,Screen.height - grafic_gui.pixelInset.height + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			
			if(center_middle) grafic_gui.pixelInset = new Rect(Screen.width/2 - grafic_gui.pixelInset.width/2 + offset_x, Screen.height/2 - grafic_gui.pixelInset.height/2 + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			if(left_middle) grafic_gui.pixelInset = new Rect(0 + offset_x, Screen.height/2 - grafic_gui.pixelInset.height/2 + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			if(right_middle) grafic_gui.pixelInset = new Rect(Screen.width - grafic_gui.pixelInset.width + offset_x,Screen.height/2 - grafic_gui.pixelInset.height/2 + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			
			if(center_bottom) grafic_gui.pixelInset = new Rect(Screen.width/2 - grafic_gui.pixelInset.width/2 + offset_x, 0+offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			if(left_bottom) grafic_gui.pixelInset = new Rect(0 + offset_x,0 + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
			if(right_bottom) grafic_gui.pixelInset = new Rect(Screen.width - grafic_gui.pixelInset.width + offset_x,0 + offset_y,grafic_gui.pixelInset.width,grafic_gui.pixelInset.height);
		} 

		if (is_gui_text) {
			// Text is only moved, never sized. The screen width or height is used without
			// subtracting the text's size, so top and right anchors put the point on the screen
			// edge itself.
			if(center_top) gui_text.pixelOffset = new Vector2(Screen.width/2 + offset_x,Screen.height + offset_y);
			if(left_top) gui_text.pixelOffset = new Vector2(0 + offset_x,Screen.height + offset_y);
			if(right_top) gui_text.pixelOffset = new Vector2(Screen.width + offset_x,Screen.height + offset_y);
			
			if(center_middle) gui_text.pixelOffset = new Vector2(Screen.width/2 + offset_x,Screen.height/2 + offset_y);
			if(left_middle) gui_text.pixelOffset = new Vector2(0 + offset_x,Screen.height/2 + offset_y);
			if(right_middle) gui_text.pixelOffset = new Vector2(Screen.width + offset_x,Screen.height/2 + offset_y);
			
			if(center_bottom) gui_text.pixelOffset = new Vector2(Screen.width/2 + offset_x, 0 + offset_y);
			if(left_bottom) gui_text.pixelOffset = new Vector2(0 + offset_x, 0 + offset_y);
			if(right_bottom) gui_text.pixelOffset = new Vector2(Screen.width + offset_x, 0 + offset_y);
			
			
		}
	}
	
}
