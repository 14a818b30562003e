// Test helper: one start of the game as the start makes it (settings, scene, first frames), on a
// fresh process state, played with the start's typed commands.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class session
{
	static game_server shared_server;

	public static game_server server
	{
		get
		{
			if (shared_server == null)
			{
				shared_server = new game_server(game_server.free_port());
				shared_server.start();
			}
			return shared_server;
		}
	}

	public string prefs_file;
	public string device_id;
	public game_controller gc;

	/// <summary>A first start on a new device; the same files make a later start.</summary>
	public session(string prefs_file = null, string device_id = null, string server_url = null, bool is_store_available = true, string bundle_id = "com.alphabet.puzzleforkidspro", SystemLanguage language = SystemLanguage.English)
	{
		this.prefs_file = prefs_file ?? Path.Combine(Path.GetTempPath(), "prefs_" + Guid.NewGuid().ToString("N") + ".json");
		this.device_id = device_id ?? "device_" + Guid.NewGuid().ToString("N");
		reset_statics(typeof(game_controller).Assembly);
		PlayerPrefs.path = this.prefs_file;
		Application.identifier = bundle_id;
		Application.productName = "ABC Puzzle";
		Application.systemLanguage = language;
		SystemInfo.deviceUniqueIdentifier = this.device_id;
		social_sdk.user_id = "user_" + this.device_id;
		billing_store.is_available = is_store_available;
		server_v1.base_url = server_url ?? server.base_url;
		engine.echo = null;
		engine.reset(1);
		gc = scene.build();
		engine.run(0.1f);
	}

	/// <summary>Statics back to their first values, as in a new process.</summary>
	static void reset_statics(Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition)
			{
				continue;
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null)
			{
				// Reflection runs a type initializer only once; a call from IL runs it again.
				DynamicMethod rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, typeof(session).Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				((Action)rerun.CreateDelegate(typeof(Action)))();
			}
		}
	}

	public string run(params string[] lines)
	{
		string answer = "";
		foreach (string line in lines)
		{
			answer += player.run(line) + "\n";
		}
		return answer;
	}

	public GameObject find(string path)
	{
		return player.find(path);
	}

	public string text(string path)
	{
		return find(path).GetComponent<Text>().text;
	}

	public int diamonds
	{
		get { return gc.get_money_unit(); }
	}

	/// <summary>Answers the open parental gate, rightly or not; with no frame after, when asked.</summary>
	public void answer_gate(bool is_right = true, bool is_frame_after = true)
	{
		Match m = Regex.Match(text("parental_gates_popup(Clone)/question_txt"), @"(\d+) x (\d+)");
		int product = int.Parse(m.Groups[1].Value) * int.Parse(m.Groups[2].Value);
		for (int i = 1; i <= 3; i++)
		{
			string answer = "parental_gates_popup(Clone)/answer_" + i;
			if ((text(answer + "/Text") == "" + product) == is_right)
			{
				if (is_frame_after)
				{
					run("click " + answer);
				}
				else
				{
					find(answer).GetComponent<Button>().onClick.Invoke();
				}
				return;
			}
		}
	}

	public void close_new_user_gifts()
	{
		run("key escape");
	}

	public void no_errors()
	{
		Assert.Empty(engine.errors);
	}
}
