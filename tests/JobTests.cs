/*
 * Drives each job of the game end to end. Every test builds a fresh Game at a screen size, feeds
 * it command strings (taps at pixel spots, waits in seconds), then checks the printed events, the
 * snapshot lines of named objects, the GUI draw records, or the baby's components and static
 * tables. The engine's object list, event hook and GUI draw list are reached through their types
 * and are shared. Each Game clears the baby's static tables and flags, so no test depends on
 * another having run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, through the player's scene and its commands.</summary>
public class JobTests
{
	/// <summary>
	/// This point lands on the baby only in the default 960 by 640 layout, which is the size every
	/// test using it builds.
	/// </summary>
	const string baby_spot = "tap 480 220";

	/// <summary>
	/// The 480 by 320 screen counts as old generation. Its buttons shrink from 100 to 60 pixels, so
	/// its zoom button rect is (420, 260, 60, 60) against (860, 540, 100, 100) on the large screen.
	/// </summary>
	[Theory]
	[InlineData(960, 640, false, 100)]
	[InlineData(480, 320, true, 60)]
	public void start_loads_the_scene_in_the_layout_of_the_screen(int width, int height, bool old_gen, int button_size)
	{
		Game game = new Game(width, height);
		Assert.Equal(old_gen, game.scene.baby.is_old_gen);
		Assert.StartsWith("animation idle_01 ", game.shown("Baby Model")[0]);
		Assert.Empty(game.shown("KatanaSword"));
		Assert.Equal(new[] { "sound s_journey looping volume 1 pitch 1" }, game.shown("Audio Music GameObject"));
		// The touch prompt sits 140 pixels left of the screen's centre, 10 pixels further up on
		// old generation screens. For 480 by 320 that gives x 100 and y 170.
		Assert.Contains(GUI.drawn, d => d.kind == "label" && d.text.StartsWith("touch ") && d.rect.x == width / 2 - 140 && d.rect.y == height / 2 + (old_gen ? 10 : 0));
		Assert.Equal($"({width - button_size}, {height - button_size}, {button_size}, {button_size})", game.part<GUITexture>("butt_zoom").screen_rect().ToString());
		Assert.StartsWith("light brightness 0 ", game.shown("DiscoLight_1")[0]);
	}

	[Fact]
	public void first_tap_on_the_baby_turns_it_ninja()
	{
		Game game = new Game();
		game.run(baby_spot);
		// Take(2) checks only the first two events, so later events on the same tap do not fail
		// the test.
		Assert.Equal(new[] { "log first_touch", "sound s_bruce_lee once" }, game.events.Take(2));
		Assert.Contains("baby@casting a spell with one hand - loop", game.shown("Baby Model")[0]);
		// The ninja look (effect, material, katana and hull) is checked only after 0.7 seconds,
		// not right after the tap.
		game.run("wait 0.7");
		Assert.Equal(new[] { "effect emits" }, game.shown("NinjaTramsformEffect"));
		Assert.StartsWith("material baby_mat_ninja ", game.shown("baby_renderer")[0]);
		Assert.Single(game.shown("KatanaSword"));
		Assert.Single(game.shown("KatanaHull"));
		// A tap during the change logs no second first_touch; it sends the baby into the air.
		// After 1.5 more seconds it has landed in the boxing pose holding both weapons.
		game.run(baby_spot);
		Assert.Single(game.events, "log first_touch");
		Assert.StartsWith("in the air", game.shown("Baby")[0]);
		game.run("wait 1.5");
		Assert.Empty(game.shown("Baby"));
		Assert.Empty(game.shown("NinjaTramsformEffect"));
		Assert.Equal("animation baby@boxing idle - loop", game.shown("Baby Model")[0].Split(" (")[0]);
		Assert.Contains("pistol_RightHandPose", game.shown("Baby Model")[0]);
		Assert.Contains("slingshot_LeftHandPose", game.shown("Baby Model")[0]);
		Assert.Equal(new[] { "sound s_fight_sound_01 looping volume 1 pitch 1" }, game.shown("Audio Music GameObject"));
		// Baby.before_fight is set anew before each of four frames of about 1/30 second. The last
		// event logged after them shows the counter at 5.
		for (int step = 0; step < 4; step++) {
			Baby.before_fight = true;
			game.run("wait 0.0333");
		}
		Assert.Equal("log fight_counter= 5", game.events.Last());
	}

	[Fact]
	public void second_tap_on_the_baby_turns_it_back()
	{
		Game game = new Game();
		// The second tap comes 2 seconds after the first, and the change back is checked 0.7
		// seconds later.
		game.run(baby_spot, "wait 2", baby_spot, "wait 0.7");
		Assert.Equal(new[] { "effect emits" }, game.shown("NinjaTramsformEffect"));
		Assert.StartsWith("material baby_mat_norm ", game.shown("baby_renderer")[0]);
		Assert.Empty(game.shown("KatanaSword"));
		Assert.Empty(game.shown("KatanaHull"));
		Assert.DoesNotContain("HandPose", game.shown("Baby Model")[0]);
		game.run("wait 1.5");
		// s_bruce_lee plays on each change, so the two taps give it twice.
		Assert.Equal(2, game.events.Count(e => e == "sound s_bruce_lee once"));
		Assert.Equal(new[] { "sound s_fight_sound_01 looping volume 1 pitch 1" }, game.shown("Audio Music GameObject"));
	}

	/// <summary>
	/// Reads one entry of a private static UnityScript array of Baby by reflection, so the dance
	/// test checks against the baby's own tables and not against copied values. A public or unknown
	/// name gives a null field, and the GetValue call then fails.
	/// </summary>
	static object table(string name, int index)
	{
		FieldInfo field = typeof(Baby).GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
		return ((UnityScript.Lang.Array)field.GetValue(null))[index];
	}

	[Fact]
	public void further_taps_on_the_baby_dance_routine_after_routine()
	{
		Game game = new Game();
		// The first two taps go through the ninja change and back, so each tap in the loop below
		// starts a dance.
		game.run(baby_spot, "wait 2", baby_spot, "wait 2");
		Transform background = game.part<Transform>("Background");
		List<int> order = new List<int>();
		// Twenty-three taps walk the dance counter. The order checked after the loop skips 17 and
		// 19 and wraps from 24 to 0.
		for (int tap = 0; tap < 23; tap++) {
			game.events.Clear();
			game.run(baby_spot);
			int dance = game.scene.baby.dance_counter;
			order.Add(dance);
			// The events were cleared just before the tap, so the tap must yield exactly these two
			// and nothing else.
			Assert.Equal(new[] { "sound s_bonus once", "log dance_counter= " + dance }, game.events);
			// Animation name, speed, music clip and volume are all looked up by the same dance
			// number in parallel tables. A table that falls out of step with the others fails
			// here.
			AnimationState state = game.scene.baby.animationTarget[(string)table("all_dance_animations", dance)];
			Assert.True(state.enabled);
			Assert.Equal(System.Convert.ToSingle(table("all_dance_animation_speed", dance)), state.speed);
			AudioSource music = game.part<AudioSource>("Audio Music GameObject");
			Assert.Same(table("all_dance_sounds", dance), music.clip);
			Assert.Equal(System.Convert.ToSingle(table("all_volumes", dance)), music.volume);
			LensFlare light = game.scene.baby.Discothek_Script.DiscoLight_1_LensFlare;
			// Brightness is checked only on the first dance. The light's x position and both red
			// channels must each come from a small fixed set.
			if (tap == 0) Assert.InRange(light.brightness, 0.5f, 4.5f);
			Assert.Contains(light.transform.position.x, new[] { 4.5f, 0f, -4.5f });
			Assert.Contains((int)System.Math.Round(light.color.r * 255), new[] { 0xf8, 0xff, 0x07, 0xed, 0xea });
			Assert.Contains((int)System.Math.Round(game.scene.baby.Discothek_Script.BackgroundStart_Script.back_mat.color.r * 255), new[] { 0x85, 0x99 });
			// One frame after the tap, the background's x angle has dropped by that dance's step
			// from the table, compared to three decimals. For dance 1 the step is 20.
			float angle = background.eulerAngles.x;
			game.run("wait 0.0333");
			Assert.Equal((angle - new[] { 4, 20, 4, 10, 4, 15, 10, 20, 20, 4, 4, 15, 4, 4, 10, 20, 2, 20, 20, 20, 4, 10, 10, 25, 10 }[dance]) % 360, background.eulerAngles.x, 3);
		}
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 18, 20, 21, 22, 23, 24, 0 }, order);
		game.events.Clear();
		// After the counter has wrapped to 0, a tap away from the baby starts no dance and logs
		// nothing.
		game.run("tap 100 300");
		Assert.Empty(game.events);
		Assert.Equal(0, game.scene.baby.dance_counter);
		order.Clear();
		// With Baby.before_dance set before each frame, the counter runs down from 24 and skips 19
		// and 17 as it does on the way up.
		for (int step = 0; step < 7; step++) {
			Baby.before_dance = true;
			game.run("wait 0.0333");
			order.Add(game.scene.baby.dance_counter);
		}
		Assert.Equal(new[] { 24, 23, 22, 21, 20, 18, 16 }, order);
	}

	[Fact]
	public void zoom_button_zooms_in_then_out()
	{
		Game game = new Game();
		// The same button toggles. The first tap plays zoomIn and hides the logo, and a tap one
		// second later plays zoomOut and brings the logo back.
		game.tap("butt_zoom");
		Assert.True(game.scene.baby.CameraAni["zoomIn"].enabled);
		Assert.Empty(game.shown("Logo"));
		game.run("wait 1");
		game.tap("butt_zoom");
		Assert.True(game.scene.baby.CameraAni["zoomOut"].enabled);
		Assert.Single(game.shown("Logo"));
	}

	[Fact]
	public void rate_button_opens_the_store_page()
	{
		Game game = new Game(480, 320);
		game.tap("butt_rate");
		Assert.StartsWith("open URL https://play.google.com/store/apps/details?id=", Assert.Single(game.events));
	}

	[Fact]
	public void admob_button_calls_the_android_activity()
	{
		Game game = new Game();
		// Raw coordinates aim at the button in the 960 by 640 layout. The class name is cut from
		// the second event by range slicing and must match the class logged in the third.
		game.run("tap 550 580");
		Assert.Equal(3, game.events.Count);
		Assert.Equal("log You clicked the button!", game.events[0]);
		Assert.StartsWith("android com.", game.events[1]);
		Assert.EndsWith("Activity.callFromUnity()", game.events[1]);
		string class_name = game.events[1]["android ".Length..^".callFromUnity()".Length];
		Assert.Equal("log jo= AndroidJavaClass(" + class_name + ")", game.events[2]);
	}

	[Fact]
	public void frame_counter_shows_the_frame_rate_and_needs_a_gui_text()
	{
		Game game = new Game();
		// The text is still empty at 0.4 seconds and reads 30.00 by 0.6 seconds, so the first
		// update comes between those times.
		game.run("wait 0.4");
		Assert.Equal("", game.part<GUIText>("FramesPerSecond").text);
		game.run("wait 0.2");
		Assert.Equal("30.00", game.part<GUIText>("FramesPerSecond").text);
		// A FramesPerSecond on an object without a GUIText logs its complaint on the next frame
		// and disables itself.
		FramesPerSecond alone = new GameObject("alone").AddComponent<FramesPerSecond>();
		game.run("wait 0.0333");
		Assert.Equal("log FramesPerSecond needs a GUIText component!", game.events.Last());
		Assert.False(alone.enabled);
	}

	[Theory]
	[InlineData(960, 640, 100)]
	[InlineData(480, 320, 60)]
	public void layout_puts_each_hud_part_at_its_anchor(int width, int height, int size)
	{
		// For 960 by 640 these rects are (0, 540, 100, 100), (0, 0, 100, 100) and (860, 0, 100,
		// 100). The frame text is offset to half the width and 20 pixels up.
		Game game = new Game(width, height);
		Assert.Equal($"(0, {height - size}, {size}, {size})", game.part<GUITexture>("butt_rate").screen_rect().ToString());
		Assert.Equal($"(0, 0, {size}, {size})", game.part<GUITexture>("butt_credits").screen_rect().ToString());
		Assert.Equal($"({width - size}, 0, {size}, {size})", game.part<GUITexture>("butt_more_games").screen_rect().ToString());
		Assert.Equal(new Vector2(width / 2, 20), game.part<GUIText>("FramesPerSecond").pixelOffset);
	}
}

/// <summary>
/// Buttons whose jobs draw a window or open a popup over the scene.
/// </summary>
public class ButtonTests
{
	/// <summary>
	/// The close button lies at a different spot in each layout. After it, the draw list holds no
	/// window and no CREDITS label.
	/// </summary>
	[Theory]
	[InlineData(960, 640, "tap 480 305")]
	[InlineData(480, 320, "tap 240 55")]
	public void credits_button_shows_the_credits_window_until_its_close_button(int width, int height, string close)
	{
		Game game = new Game(width, height);
		game.tap("butt_credits");
		Assert.Contains(GUI.drawn, d => d.kind == "window");
		Assert.Contains(GUI.drawn, d => d.kind == "label" && d.text == "CREDITS");
		Assert.Contains(GUI.drawn, d => d.kind == "label" && d.text.StartsWith("Concept, Design & Realisation by"));
		game.run(close);
		Assert.DoesNotContain(GUI.drawn, d => d.kind == "window" || d.text == "CREDITS");
	}

	/// <summary>
	/// Each layout has its own popup background and OK button, and neither is shown before the tap.
	/// </summary>
	[Theory]
	[InlineData(960, 640, "background_ipad", "butt_ok_ipad")]
	[InlineData(480, 320, "background_iphone", "butt_ok_iphone")]
	public void more_games_button_opens_the_news_popup(int width, int height, string background, string ok)
	{
		Game game = new Game(width, height);
		Assert.Empty(game.shown(background));
		game.tap("butt_more_games");
		Assert.Single(game.shown(background));
		Assert.Single(game.shown(ok));
	}
}
