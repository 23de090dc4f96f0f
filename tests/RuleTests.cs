/*
 * Calls the scene's public members directly instead of tapping, and checks the rules that the jobs
 * above rest on: disco lighting, colour conversion, the fight and dance setups, the music fade,
 * the popup's parsing and reset, and HUD anchoring. Each test builds a fresh Game. The anchoring
 * tests add their own objects to it and check them after one frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The public calls that the scene never makes itself, and the rules that the jobs rest on.</summary>
public class RuleTests
{
	const string baby_spot = "tap 480 220";

	[Fact]
	public void discothek_strobes_until_disco_stop_and_lights_the_fight_area()
	{
		Game game = new Game();
		LensFlare light = game.scene.baby.Discothek_Script.DiscoLight_1_LensFlare;
		game.scene.baby.Discothek_Script.discoStart();
		HashSet<bool> lit = new HashSet<bool>();
		// Over 15 frames the brightness must be zero at least once and above zero at least once,
		// which the two values in the set prove.
		for (int frame = 0; frame < 15; frame++) {
			game.run("wait 0.0333");
			lit.Add(light.brightness > 0);
		}
		Assert.Equal(2, lit.Count);
		game.scene.baby.Discothek_Script.discoStop();
		// Each check comes before its frame, so the first one runs right after discoStop.
		for (int frame = 0; frame < 30; frame++) {
			Assert.Equal(0, light.brightness);
			game.run("wait 0.0333");
		}
		game.scene.baby.Discothek_Script.discoFightArea();
		// 0.522 is 0x85 / 255, one of the two background reds that the dance test allows.
		Assert.Equal("RGBA(0.522, 0.522, 0.522, 1)", game.scene.baby.Discothek_Script.BackgroundStart_Script.back_mat.color.ToString());
	}

	[Fact]
	public void hex_to_rgb_splits_the_channels()
	{
		// The bytes FF, 80 and 00 are each divided by 255, and alpha is 1.
		Color color = new Game().scene.baby.Discothek_Script.HexToRGB(0xFF8000);
		Assert.Equal(new Color(1, 128 / 255f, 0, 1), color);
	}

	[Fact]
	public void baby_sets_up_the_fight_and_the_dance_positions()
	{
		Game game = new Game();
		// Three taps leave the baby dancing before either setup is called, and each setup is
		// checked one frame later.
		game.run(baby_spot, "wait 2", baby_spot, "wait 2", baby_spot);
		game.scene.baby.setupFightPosition();
		game.run("wait 0.0333");
		string model = game.shown("Baby Model")[0];
		Assert.StartsWith("animation baby@boxing idle - loop ", model);
		Assert.Contains("pistol_RightHandPose", model);
		Assert.Contains("slingshot_LeftHandPose", model);
		Assert.StartsWith("material baby_mat_ninja ", game.shown("baby_renderer")[0]);
		Assert.Single(game.shown("KatanaSword"));
		Assert.Single(game.shown("KatanaHull"));
		Assert.Equal(new[] { "sound s_fight_sound_01 looping volume 1 pitch 1" }, game.shown("Audio Music GameObject"));
		game.scene.baby.setupDancePosition();
		game.run("wait 0.0333");
		Assert.Equal(2, game.scene.baby.dance_counter);
		Assert.Equal("animation baby@hip hop dancing side to side - loop", game.shown("Baby Model")[0].Split(" (")[0]);
		Assert.StartsWith("material baby_mat_norm ", game.shown("baby_renderer")[0]);
		Assert.Empty(game.shown("KatanaSword"));
		Assert.Empty(game.shown("KatanaHull"));
	}

	[Fact]
	public void fade_audio_fades_the_music_out_and_in()
	{
		Game game = new Game();
		AudioSource music = game.part<AudioSource>("Audio Music GameObject");
		// A 1 second fade out is near half volume at 0.5 seconds and exactly 0 after 1.1. A 2
		// second fade in is near half at 1 second and exactly 1 after 2.1.
		game.scene.baby.StartCoroutine(game.scene.baby.FadeAudio(1, Fade.Out));
		game.run("wait 0.5");
		Assert.InRange(music.volume, 0.4f, 0.6f);
		game.run("wait 0.6");
		Assert.Equal(0, music.volume);
		game.scene.baby.StartCoroutine(game.scene.baby.FadeAudio(2, Fade.In));
		game.run("wait 1");
		Assert.InRange(music.volume, 0.4f, 0.6f);
		game.run("wait 1.1");
		Assert.Equal(1, music.volume);
	}

	[Fact]
	public void popup_resets_its_textures_and_closes()
	{
		// This only aims the proxy at a port with no server, so the downloads fail and the offline
		// banners show.
		PopupTests.free_port();
		Game game = new Game();
		game.tap("butt_more_games");
		game.run("wait 2");
		Assert.StartsWith("texture banner_1_offline_gui_ipad ", game.shown("news_pic_1")[0]);
		game.scene.baby.Popup_News_Script.resetTextures();
		// resetTextures puts placeholders into the slots of both layouts, though only the
		// large-screen popup is open.
		foreach (string slot in new[] { "news_pic_1", "news_pic_2", "news_pic_3" }) Assert.Equal("dummy_gui_ipad", game.part<GUITexture>(slot).texture.name);
		foreach (string slot in new[] { "news_pic_1_iphone", "news_pic_2_iphone", "news_pic_3_iphone" }) Assert.Equal("dummy_gui_iphone", game.part<GUITexture>(slot).texture.name);
		game.scene.baby.Popup_News_Script.close_popup();
		Assert.Empty(game.shown("background_ipad"));
		Assert.Empty(game.shown("news_pic_1"));
		game.events.Clear();
		// After close_popup, a tap where a banner was opens nothing.
		game.run("tap 200 440");
		Assert.Empty(game.events);
	}

	[Fact]
	public void popup_parses_news_lines_and_opens_only_web_links()
	{
		Popup_news popup = new Game().scene.baby.Popup_News_Script;
		// Lines split on newlines and fields on semicolons. getNewsArray(1) gives the second
		// line's fields, and online_offline_array collects each line's first field. A new call
		// replaces both instead of appending, and a line with fewer than three fields throws.
		popup.saveDataLines("0;http://news.example/a.png;https://news.example/a\n0;b.png;no_link\n1;c.png;c");
		Assert.Equal(new object[] { "0", "b.png", "no_link" }, popup.getNewsArray(1).Cast<object>());
		Assert.Equal(new object[] { "0", "0", "1" }, popup.online_offline_array.Cast<object>());
		popup.saveDataLines("0;a.png;a\n");
		Assert.Equal(new object[] { "0" }, popup.online_offline_array.Cast<object>());
		Assert.ThrowsAny<IndexOutOfRangeException>(() => popup.saveDataLines("0;a.png;a\nbad"));
		List<string> opened = new List<string>();
		Engine.on_event = opened.Add;
		// Only the http and https links produce an event. The market, ftp and scheme-less links
		// are dropped.
		foreach (string link in new[] { "market://details?id=1", "ftp://news.example/a", "news.example/a", "https://news.example/b", "http://news.example/c" }) popup.openLink(link);
		Assert.Equal(new[] { "open URL https://news.example/b", "open URL http://news.example/c" }, opened);
	}

	/// <summary>
	/// Builds a HUD part named after the anchor field it switches on by reflection: either a text,
	/// or a 100 by 50 texture whose 200 by 10 inset the arrangement must replace. The offsets 7 and
	/// 3 are added to every spot.
	/// </summary>
	static GameObject arranged(string anchor, bool is_text, bool full_screen)
	{
		GameObject part = new GameObject(anchor);
		if (is_text) {
			part.AddComponent<GUIText>();
		} else {
			GUITexture gui = part.AddComponent<GUITexture>();
			gui.texture = new Texture { name = anchor, width = 100, height = 50 };
			gui.pixelInset = new Rect(0, 0, 200, 10);
		}
		ArrangeGrafic arrange = part.AddComponent<ArrangeGrafic>();
		arrange.is_gui_text = is_text;
		arrange.scale2FullScreen = full_screen;
		arrange.offset_x = 7;
		arrange.offset_y = 3;
		typeof(ArrangeGrafic).GetField(anchor).SetValue(arrange, true);
		return part;
	}

	[Theory]
	[InlineData("left_top", 0, 1)]
	[InlineData("center_top", 0.5, 1)]
	[InlineData("right_top", 1, 1)]
	[InlineData("left_middle", 0, 0.5)]
	[InlineData("center_middle", 0.5, 0.5)]
	[InlineData("right_middle", 1, 0.5)]
	[InlineData("left_bottom", 0, 0)]
	[InlineData("center_bottom", 0.5, 0)]
	[InlineData("right_bottom", 1, 0)]
	public void arrange_grafic_puts_each_anchor_at_its_screen_spot(string anchor, float across, float up)
	{
		Game game = new Game();
		GameObject texture = arranged(anchor, false, false);
		GameObject text = arranged(anchor, true, false);
		game.run("wait 0.0333");
		// On 960 by 640 a texture's spot ranges over 860 by 590, the screen less its size, while a
		// text's ranges over the full screen. For right_top the texture lands at (867, 593) and
		// the text at (967, 643).
		Assert.Equal(new Rect(across * 860 + 7, up * 590 + 3, 100, 50), texture.GetComponent<GUITexture>().pixelInset);
		Assert.Equal(new Vector2(across * 960 + 7, up * 640 + 3), text.GetComponent<GUIText>().pixelOffset);
	}

	[Fact]
	public void arrange_grafic_shrinks_on_the_phone_and_fills_the_screen()
	{
		Game game = new Game(480, 320);
		GameObject shrunk = arranged("left_bottom", false, false);
		GameObject full = arranged("left_bottom", false, true);
		game.run("wait 0.0333");
		// On 480 by 320 the result is the preset 200 by 10 inset scaled by 0.6, not the texture
		// size used on the large screen. With scale2FullScreen set, the inset covers the whole
		// screen instead.
		Assert.Equal("(7, 3, 120, 6)", shrunk.GetComponent<GUITexture>().pixelInset.ToString());
		Assert.Equal(new Rect(7, 3, 480, 320), full.GetComponent<GUITexture>().pixelInset);
	}
}
