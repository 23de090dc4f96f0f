/*
 * Builds the game's scene in code for one screen size, then drives it from text commands. The
 * constructor resets the engine and then creates each object in turn: the baby with its collider
 * area, art and child parts, the camera with two zoom clips, anchored HUD textures and a frame
 * counter, the disco and background, the news popup's layout slots, and the ad object. Art fields
 * left null get blank placeholders named after the field. It ends by waking and starting every
 * behaviour and running one frame, so the first snapshot shows a started scene. Each later command
 * then runs more frames.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scene, built in code as the engine's scene file would hold it: its objects, their
/// components and inspector fields, with blank art named after the fields. Also runs the player's
/// commands on it.
/// </summary>
public class Scene
{
	public Baby baby;

	public Scene(int width, int height)
	{
		// The reset must come first, because every new GameObject adds itself to Engine.objects. A
		// reset afterwards would clear the scene built below.
		Engine.reset(width, height);

		GameObject baby_object = new GameObject("Baby");
		baby_object.tag = "Player";
		baby = baby_object.AddComponent<Baby>();
		// Taps pick a collider by this screen rectangle. At 960x640 it is (403.2, 160, 153.6,
		// 128), so "tap 480 220" lands on the baby.
		baby_object.AddComponent<CharacterController>().screen_area = new Rect(width * 0.42f, height * 0.25f, width * 0.16f, height * 0.2f);
		// This runs before baby_renderer is built from baby_mat_norm, so an empty Material field
		// there already holds its named placeholder.
		fill_art(baby);
		baby.animationTarget = new GameObject("Baby Model").AddComponent<Animation>();
		baby.RightHand = new GameObject("RightHand").transform;
		baby.LeftHand = new GameObject("LeftHand").transform;
		baby.baby_renderer = shown("baby_renderer", baby.baby_mat_norm);
		baby.KatanaSword = shown("KatanaSword", new Material { name = "katana" });
		baby.KatanaSword_transform = baby.KatanaSword.transform;
		baby.KatanaHull = shown("KatanaHull", new Material { name = "katana_hull" });
		baby.NinjaTramsformEffect = new GameObject("NinjaTramsformEffect");
		baby.NinjaTramsformEffect.AddComponent<ParticleEmitter>();
		baby.Dance = new GameObject("Dance");

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Animation camera_ani = camera.AddComponent<Animation>();
		// Each AddClip makes a one-second state under the clip's name on the camera's Animation.
		camera_ani.AddClip(new AnimationClip { name = "zoomIn" }, "zoomIn");
		camera_ani.AddClip(new AnimationClip { name = "zoomOut" }, "zoomOut");
		baby.CameraAni = camera_ani;

		// Each HUD texture is sized to its pixel inset. The lambda sets one anchor flag on the
		// ArrangeGrafic added beside it.
		baby.Logo = hud("Logo", 240, 80, a => a.center_top = true);
		baby.butt_rate = hud("butt_rate", 100, 100, a => a.left_top = true);
		baby.butt_zoom = hud("butt_zoom", 100, 100, a => a.right_top = true);
		baby.butt_credits = hud("butt_credits", 100, 100, a => a.left_bottom = true);
		baby.butt_more_games = hud("butt_more_games", 100, 100, a => a.right_bottom = true);
		GameObject counter = new GameObject("FramesPerSecond");
		counter.AddComponent<GUIText>();
		counter.AddComponent<FramesPerSecond>();
		ArrangeGrafic counter_place = counter.AddComponent<ArrangeGrafic>();
		counter_place.is_gui_text = true;
		counter_place.center_bottom = true;
		counter_place.offset_y = 20;

		Discothek discothek = new GameObject("Discothek").AddComponent<Discothek>();
		fill_art(discothek);
		discothek.Baby_Script = baby;
		discothek.DiscoLight_1 = new GameObject("DiscoLight_1");
		discothek.DiscoLight_1_LensFlare = discothek.DiscoLight_1.AddComponent<LensFlare>();
		GameObject background = shown("Background", new Material { name = "back_mat" });
		discothek.BackgroundStart_Script = background.AddComponent<BackgroundStart>();
		discothek.BackgroundStart_Script.Baby = baby_object;
		// This is the same Material object the background's renderer holds, so colour changes made
		// through back_mat show in the snapshot.
		discothek.BackgroundStart_Script.back_mat = background.renderer.material;
		baby.Discothek_Script = discothek;

		Popup_news popup = new GameObject("Popup_news").AddComponent<Popup_news>();
		popup.Baby_Script = baby;
		popup.PopupNews = new GameObject("PopupNews");
		popup.dummy_gui_ipad = texture("dummy_gui_ipad", 700, 120);
		popup.dummy_gui_iphone = texture("dummy_gui_iphone", 350, 60);
		popup.banner_1_offline_gui_ipad = texture("banner_1_offline_gui_ipad", 700, 120);
		popup.banner_2_offline_gui_ipad = texture("banner_2_offline_gui_ipad", 700, 120);
		popup.banner_3_offline_gui_ipad = texture("banner_3_offline_gui_ipad", 700, 120);
		popup.banner_1_offline_gui_iphone = texture("banner_1_offline_gui_iphone", 350, 60);
		popup.banner_2_offline_gui_iphone = texture("banner_2_offline_gui_iphone", 350, 60);
		popup.banner_3_offline_gui_iphone = texture("banner_3_offline_gui_iphone", 350, 60);
		// The x and y values are fractions of the screen, and the inset is in pixels. At 960x640
		// the background sits at (61.44 + 0, 20 + 0) with size 837x600.
		popup.background_ipad = slot("background_ipad", 0.064f, 0.03125f, new Rect(0, 0, 837, 600), null);
		popup.headline_ipad = slot("headline_ipad", 0, 0, new Rect(180, 520, 600, 80), null);
		// The three news pictures start on the shared dummy texture rather than a texture of their
		// own.
		popup.news_pic_1 = slot("news_pic_1", 0, 0, new Rect(130, 380, 700, 120), popup.dummy_gui_ipad);
		popup.news_pic_2 = slot("news_pic_2", 0, 0, new Rect(130, 250, 700, 120), popup.dummy_gui_ipad);
		popup.news_pic_3 = slot("news_pic_3", 0, 0, new Rect(130, 120, 700, 120), popup.dummy_gui_ipad);
		popup.butt_ok_ipad = slot("butt_ok_ipad", 0.45f, 0, new Rect(0, 40, 96, 60), null);
		popup.background_iphone = slot("background_iphone", 0, 0, new Rect(20, 10, 440, 300), null);
		popup.headline_iphone = slot("headline_iphone", 0, 0, new Rect(90, 260, 300, 40), null);
		popup.news_pic_1_iphone = slot("news_pic_1_iphone", 0, 0, new Rect(65, 190, 350, 60), popup.dummy_gui_iphone);
		popup.news_pic_2_iphone = slot("news_pic_2_iphone", 0, 0, new Rect(65, 125, 350, 60), popup.dummy_gui_iphone);
		popup.news_pic_3_iphone = slot("news_pic_3_iphone", 0, 0, new Rect(65, 60, 350, 60), popup.dummy_gui_iphone);
		popup.butt_ok_iphone = slot("butt_ok_iphone", 0, 0, new Rect(192, 15, 96, 40), null);
		baby.Popup_News_Script = popup;

		new GameObject("AdMob").AddComponent<AdMob_JS>();

		// begin runs Awake on every live behaviour before any Start, and frame then runs Update,
		// coroutines, animation and OnGUI. Without that frame, the first snapshot would have no
		// GUI lines.
		Engine.begin();
		Engine.frame();
	}

	/// <summary>Gives every art field that the scene left empty a blank placeholder named after it.</summary>
	static void fill_art(MonoBehaviour script)
	{
		// Type.GetFields returns public fields only. A field matches only when its declared type
		// is exactly one of these four, and only while it is null, so art set earlier is kept.
		foreach (FieldInfo field in script.GetType().GetFields()) {
			Type type = field.FieldType;
			if (field.GetValue(script) == null && (type == typeof(AudioClip) || type == typeof(Font) || type == typeof(Material) || type == typeof(GUISkin))) {
				// Each placeholder comes from the type's parameterless constructor, and only its
				// name is set.
				UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(type);
				art.name = field.Name;
				field.SetValue(script, art);
			}
		}
	}

	static Texture texture(string name, int width, int height)
	{
		return new Texture { name = name, width = width, height = height };
	}

	static GameObject shown(string name, Material material)
	{
		GameObject part = new GameObject(name);
		// The Renderer component makes the snapshot list this object with its material's name and
		// colour.
		part.AddComponent<Renderer>().material = material;
		return part;
	}

	static GameObject hud(string name, int width, int height, Action<ArrangeGrafic> anchor)
	{
		GameObject part = new GameObject(name);
		GUITexture gui = part.AddComponent<GUITexture>();
		gui.texture = texture(name, width, height);
		gui.pixelInset = new Rect(0, 0, width, height);
		anchor(part.AddComponent<ArrangeGrafic>());
		return part;
	}

	static GameObject slot(string name, float x, float y, Rect inset, Texture shows)
	{
		GameObject part = new GameObject(name);
		part.transform.position = new Vector3(x, y, 0);
		GUITexture gui = part.AddComponent<GUITexture>();
		gui.pixelInset = inset;
		// A slot without a given texture gets a blank one sized from its inset.
		gui.texture = shows ?? texture(name, (int)inset.width, (int)inset.height);
		return part;
	}

	/// <summary>
	/// Runs one command: "tap X Y", a touch at pixel X,Y (origin bottom-left) that begins in one frame
	/// and ends in the next, or "wait S", S seconds of frames. False for any other line.
	/// </summary>
	public virtual bool command(string line)
	{
		// Runs of spaces are dropped, so "tap  480  220" splits into three words.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		// The number is parsed with the invariant culture, so a decimal point is always ".". A
		// second word that is not a number makes the line "not a command" for both verbs.
		bool numbers = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
		// The Began touch sets GUI.tap for the first frame, with y flipped to a top-left origin.
		// The Ended touch comes in the following frame.
		if (numbers && words.Length == 3 && words[0] == "tap" && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Vector2 spot = new Vector2(x, y);
			Engine.frame(new Touch { position = spot, phase = TouchPhase.Began });
			Engine.frame(new Touch { position = spot, phase = TouchPhase.Ended });
			return true;
		}
		if (numbers && words.Length == 2 && words[0] == "wait") {
			// The frame count is S divided by deltaTime, rounded. At 1/30 s, "wait 1" runs 30
			// frames, while "wait 0.01" runs none and "wait -1" also runs none, yet both still
			// return true.
			for (int frame = 0; frame < Math.Round(x / Time.deltaTime); frame++) Engine.frame();
			return true;
		}
		// Any other verb, a wrong word count, or a missing number lands here.
		return false;
	}
}
