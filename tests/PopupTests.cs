/*
 * Tests the news popup against a local HTTP server. Each test picks a free loopback port and
 * points HttpClient's shared default proxy at it, so every request the game makes goes there
 * whatever its host. The server serves either the bundled www folder or a temporary folder holding
 * one news list. With no server on the port, downloads fail and the popup is expected to show its
 * offline banners and links.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The news popup, reaching the news server stand-in on a free loopback port through the proxy setting.</summary>
public class PopupTests
{
	/// <summary>
	/// Port 0 makes the system choose a free port, which is released again before use. Calling this
	/// without starting a server leaves the proxy aimed at a closed port.
	/// </summary>
	public static int free_port()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		return port;
	}

	static NewsServer serve(string folder)
	{
		// Every answer is delayed by 400 milliseconds.
		return new NewsServer(free_port(), folder, 400);
	}

	/// <summary>Serves a folder that holds only the phone layout's news list, with the given text.</summary>
	static NewsServer serve_phone_list(string text)
	{
		// Each call makes a new folder holding only the phone news list, so every banner image the
		// list names gets a 404.
		string folder = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(folder, "inc"));
		File.WriteAllText(Path.Combine(folder, "inc", "news_for_bn_dance_iphone.txt"), text);
		return serve(folder);
	}

	[Fact]
	public void more_games_popup_loads_the_news_banners_and_opens_their_links()
	{
		NewsServer server = serve(Path.Combine(AppContext.BaseDirectory, "www"));
		Game game = new Game();
		game.tap("butt_more_games");
		// Before the banners arrive, a tap at 480 by 70 leaves the popup open and its OK button
		// still shown. The same tap after loading closes it.
		game.run("wait 0.3", "tap 480 70");
		Assert.Equal("texture dummy_gui_ipad", game.shown("news_pic_3")[0].Split(" at")[0]);
		Assert.Single(game.shown("butt_ok_ipad"));
		game.run("wait 4");
		for (int banner = 1; banner <= 3; banner++) Assert.StartsWith("texture banner_" + banner + "_ipad.png ", game.shown("news_pic_" + banner)[0]);
		Assert.Equal(700, game.part<GUITexture>("news_pic_1").texture.width);
		game.events.Clear();
		// Of the three banner taps, exactly one opens a link.
		game.run("tap 200 440", "tap 200 310", "tap 200 180");
		Assert.Equal(new[] { "open URL https://news.example/games/baby_jump" }, game.events);
		game.run("tap 480 70");
		Assert.Empty(game.shown("news_pic_1"));
		// With the server stopped, the reopened popup still shows the banner 3 texture downloaded
		// earlier.
		server.stop();
		game.tap("butt_more_games");
		game.run("wait 1");
		Assert.StartsWith("texture banner_3_ipad.png ", game.shown("news_pic_3")[0]);
	}

	[Fact]
	public void popup_whose_first_line_is_not_flagged_hides_the_first_banner_and_closes()
	{
		// The first line's leading 0 hides banner 1. The images are missing from the folder, so
		// banner 2 keeps its placeholder.
		NewsServer server = serve_phone_list("0;http://news.example/inc/banner_1_iphone.png;no_link\n1;http://news.example/inc/banner_2_iphone.png;no_link\n1;http://news.example/inc/banner_3_iphone.png;no_link\n");
		Game game = new Game(480, 320);
		game.tap("butt_more_games");
		game.run("wait 2");
		Assert.Empty(game.shown("news_pic_1_iphone"));
		Assert.StartsWith("texture dummy_gui_iphone ", game.shown("news_pic_2_iphone")[0]);
		game.run("tap 240 35");
		Assert.Empty(game.shown("background_iphone"));
		server.stop();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void offline_popup_shows_the_offline_banners_with_their_store_links(bool list_too_long)
	{
		// The popup meets either no server at all or a 20-line list. Both must end in the three
		// offline banners with three different store links.
		NewsServer server = list_too_long ? serve_phone_list(string.Concat(Enumerable.Repeat("1;http://news.example/inc/banner_1_iphone.png;no_link\n", 20))) : null;
		if (!list_too_long) free_port();
		Game game = new Game(480, 320);
		game.tap("butt_more_games");
		game.run("wait 2");
		for (int banner = 1; banner <= 3; banner++) Assert.StartsWith("texture banner_" + banner + "_offline_gui_iphone ", game.shown("news_pic_" + banner + "_iphone")[0]);
		game.events.Clear();
		game.run("tap 100 220", "tap 100 155", "tap 100 90");
		Assert.Equal(3, game.events.Count);
		Assert.Equal(3, game.events.Distinct().Count());
		Assert.All(game.events, link => Assert.StartsWith("open URL http://itunes.apple.com/", link));
		game.run("tap 240 35");
		Assert.Empty(game.shown("background_iphone"));
		server?.stop();
	}
}
