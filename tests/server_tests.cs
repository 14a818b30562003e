/*
 * Tests the parts of the game that talk to game_server: the shared instance from session.server, a
 * dead port from free_port, or a private instance with its own data file. The daily gift test pins
 * the shared server's clock through utc_now and puts it back in finally, because later sessions
 * use the same server. The sharing and device-detail tests read back what the server stored. The
 * family-game tests fill ads_games.list by starting earlier sessions on one device id under other
 * bundle ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class server_tests
{
	/// <summary>
	/// A port that nothing in these tests listens on, so requests to it fail to connect.
	/// </summary>
	static string dead_server_url()
	{
		return "http://127.0.0.1:" + game_server.free_port() + "/";
	}

	static string shared_link()
	{
		// Takes the latest SHARED line in engine.log without its prefix, or null when there is
		// none.
		string link = engine.log.FindLast(line => line.StartsWith("SHARED "));
		return link == null ? null : link.Substring("SHARED ".Length);
	}

	[Fact]
	public void the_daily_gift_comes_with_the_server_time_gives_the_day_of_the_run_once_and_a_missed_day_starts_again()
	{
		DateTime day = new DateTime(2026, 3, 10, 12, 0, 0, DateTimeKind.Utc);
		// Every session built in the try block sees this fixed server time. Moving day forward
		// stands for a later day.
		session.server.utc_now = () => day;
		try
		{
			session s = new session();
			s.close_new_user_gifts();
			s.run("wait 4.8");
			// The gift button is still absent at 4.8 seconds and appears within half a second
			// more.
			Assert.Null(s.find("GUI/gift_btn"));
			s.run("wait 0.5", "click gift_btn");
			// On the first day only item_1 can be claimed. It gives 4 diamonds and shrinks the
			// gift button to half scale.
			Assert.Null(s.find("gift_popup(Clone)/item_2/get_btn"));
			int diamonds = s.diamonds;
			s.run("click gift_popup(Clone)/item_1/get_btn");
			Assert.Equal(diamonds + 4, s.diamonds);
			Assert.Equal(0.5f, s.find("GUI/gift_btn").transform.localScale.x);
			s.run("click bonus_popup(Clone)", "click gift_btn");
			Assert.Equal("You've received rewards today", s.text("gift_popup(Clone)/message_txt"));
			Assert.Null(s.find("gift_popup(Clone)/item_1/get_btn"));

			// For each claim: the reward, the item that can be claimed, and the days since the
			// last claim. On following days items 2 to 4 give 5, 6 and 8, and item 4 gives 8
			// again. A two-day gap goes back to item 1 for 4.
			int[] amounts = { 5, 6, 8, 8, 4 };
			int[] items = { 2, 3, 4, 4, 1 };
			int[] days_later = { 1, 1, 1, 1, 2 };
			for (int i = 0; i < amounts.Length; i++)
			{
				day = day.AddDays(days_later[i]);
				// Each day is a new start on the same prefs file and device id, so the claim
				// record comes from the saved prefs and the server.
				session next = new session(s.prefs_file, s.device_id);
				next.run("wait 5.5", "click gift_btn");
				diamonds = next.diamonds;
				next.run("click gift_popup(Clone)/item_" + items[i] + "/get_btn");
				Assert.Equal(diamonds + amounts[i], next.diamonds);
			}
		}
		finally
		{
			session.server.utc_now = () => DateTime.UtcNow;
		}

		// With no reachable server, no gift button appears.
		session offline = new session(server_url: dead_server_url());
		offline.run("wait 6");
		Assert.Null(offline.find("GUI/gift_btn"));
		offline.no_errors();
	}

	[Fact]
	public void the_pause_panel_promotes_a_family_game_neither_this_one_nor_installed_and_opens_its_store_after_the_gate()
	{
		string device_id = "device_" + Guid.NewGuid().ToString("N");
		// An earlier start on the same device under this bundle id counts as that game being
		// installed. The list then leaves out both that game and the running one, seven remaining.
		new session(device_id: device_id, bundle_id: "com.alphabet.princess");
		session s = new session(device_id: device_id);
		Assert.DoesNotContain(new game("com.alphabet.princess"), ads_games.list);
		Assert.DoesNotContain(new game(Application.identifier), ads_games.list);
		Assert.Equal(7, ads_games.list.Count);

		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#1", "wait 1.5", "click pause_btn", "wait 0.5");
		string name = s.text("ads_panel/name_txt");
		// The promoted game is found by the name text on the panel, and its store URL must be the
		// one opened after the gate.
		game shown = ads_games.list.Find(g => g.name == name);
		s.run("click ads_panel/store_btn");
		s.answer_gate();
		Assert.Contains("OPEN URL " + shown.chplay_url, engine.log);
		s.no_errors();
	}

	[Fact]
	public void with_every_family_game_installed_a_pause_panel_of_another_name_is_left_as_it_is()
	{
		string device_id = "device_" + Guid.NewGuid().ToString("N");
		session s = new session(device_id: device_id);
		// Starting under each listed bundle id on one device marks every game installed and
		// empties the list.
		foreach (game g in new List<game>(ads_games.list))
		{
			s = new session(device_id: device_id, bundle_id: g.id_bundle);
		}
		Assert.Empty(ads_games.list);

		s.close_new_user_gifts();
		s.run("tap map_item(Clone)#1", "wait 1.5");
		// The ads panel is renamed before pausing, so it no longer matches the name ads_panel.
		// Pausing must still open the pause panel without errors.
		helper.get_child(s.find("play_popup(Clone)"), "ads_panel").name = "ads_panel (1)";
		s.run("click pause_btn", "wait 0.5");
		Assert.NotNull(s.find("play_popup(Clone)/pause_panel"));
		s.no_errors();
	}

	[Fact]
	public async Task sharing_shows_a_loading_popup_then_shares_the_link_of_a_page_the_server_keeps_or_says_there_is_no_connection()
	{
		session s = new session();
		s.close_new_user_gifts();
		s.gc.set_money_unit(110);
		s.run("click next_page_btn", "tap map_item(Clone)#13", "click buy_popup(Clone)/buy_btn", "click buy_popup(Clone)/share_btn");
		// Answers without running a frame, so the loading popup can be read before it closes.
		s.answer_gate(true, false);
		Assert.Equal("Please wait...", s.find("loading_popup(Clone)").GetComponent<loading_obj>().message);
		s.run("wait 0.1");
		Assert.Null(s.find("loading_popup(Clone)"));
		// The shared link is fetched from the shared server, and the stored page must carry the
		// unlock message with the 110 price.
		string page = await new HttpClient().GetStringAsync(shared_link());
		Assert.Contains("CONGRATULATIONS! Unlocked successfully: 110 Diamonds - CLICK TO SEE", page);

		// A refused connection, then one the server accepts and never answers (timed out).
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			foreach (bool is_answer_lost in new[] { false, true })
			{
				session offline = new session(server_url: dead_server_url());
				if (is_answer_lost)
				{
					// Points server_v1 at the silent listener and replaces its private static
					// client with one that times out after half a second. The next session's
					// static reset undoes both.
					server_v1.base_url = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
					typeof(server_v1).GetField("client", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new HttpClient { Timeout = TimeSpan.FromSeconds(0.5) });
				}
				offline.close_new_user_gifts();
				offline.gc.set_money_unit(110);
				offline.run("click next_page_btn", "tap map_item(Clone)#13", "click buy_popup(Clone)/buy_btn", "click buy_popup(Clone)/share_btn");
				offline.answer_gate();
				offline.run("wait 0.1");
				Assert.Null(offline.find("loading_popup(Clone)"));
				// Both failures close the loading popup, show the same message and share nothing.
				Assert.Equal("No internet connection, please check...", offline.text("message_popup(Clone)/message_txt"));
				Assert.Null(shared_link());
				offline.no_errors();
			}
		}
		finally
		{
			silent.Stop();
		}
	}

	[Fact]
	public void the_device_details_reach_the_server_once_a_run()
	{
		string data_file = Path.Combine(Path.GetTempPath(), "server_" + Guid.NewGuid().ToString("N") + ".json");
		// A private server with its own data file, so the stored device details can be read
		// straight from the file.
		game_server own = new game_server(game_server.free_port(), data_file);
		own.start();
		try
		{
			session s = new session(server_url: own.base_url);
			// Details are kept under devices, keyed by the device id the session set.
			JsonElement details = JsonDocument.Parse(File.ReadAllText(data_file)).RootElement.GetProperty("devices").GetProperty(s.device_id);
			Assert.Equal("English", details.GetProperty("language").GetString());
			Assert.Equal(Application.version, details.GetProperty("app_version").GetString());
			// Calling begin_async again leaves no device component on the controller's object.
			device.begin_async();
			Assert.Null(s.gc.GetComponent<device>());
			s.no_errors();
		}
		finally
		{
			own.stop();
		}
	}
}
