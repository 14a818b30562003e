// The start: plays the engine's part for the game's scripts. It reads its settings, starts the
// game server stand-in on loopback when no server URL is set, builds the scene, runs the first
// frames, shows the screen, then plays each typed line (see player.HELP) until quit.
using System;
using System.IO;
using UnityEngine;

public class start
{
	static string setting(string name, string default_value)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? default_value : value;
	}

	public static int Main(string[] args)
	{
		string home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzle_game");
		PlayerPrefs.path = setting("PLAYERPREFS_FILE", Path.Combine(home, "playerprefs.json"));
		Application.identifier = setting("BUNDLE_ID", "com.alphabet.puzzleforkidspro");
		Application.productName = setting("PRODUCT_NAME", "ABC Puzzle");
		Application.version = setting("APP_VERSION", "1.0");
		SystemLanguage language;
		if (Enum.TryParse(setting("DEVICE_LANGUAGE", ""), out language))
		{
			Application.systemLanguage = language;
		}
		SystemInfo.deviceUniqueIdentifier = setting("DEVICE_ID", SystemInfo.deviceUniqueIdentifier);
		social_sdk.user_id = setting("SIGN_IN_USER_ID", social_sdk.user_id);
		billing_store.is_available = setting("STORE_AVAILABLE", "1") != "0";
		engine.echo = Console.Out;
		engine.echo_debug = setting("VERBOSE", "0") != "0";

		game_server server = null;
		server_v1.base_url = setting("GAME_SERVER_URL", "");
		if (server_v1.base_url.Length == 0)
		{
			int port = int.Parse(setting("GAME_SERVER_PORT", "" + game_server.free_port()));
			server = new game_server(port, setting("GAME_SERVER_DATA", Path.Combine(home, "game_server.json")));
			server.start();
			server_v1.base_url = server.base_url;
		}
		Console.WriteLine("game server: " + server_v1.base_url);

		engine.reset(Environment.TickCount);
		scene.build();
		engine.run(0.1f);
		Console.WriteLine(player.run("show"));
		Console.WriteLine(player.HELP);

		string line;
		while (!engine.is_quit && (line = Console.ReadLine()) != null)
		{
			string answer = player.run(line);
			if (answer.Length > 0)
			{
				Console.WriteLine(answer);
			}
		}
		if (server != null)
		{
			server.stop();
		}
		return 0;
	}
}
