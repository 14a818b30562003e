// Part of the plain stand-in for the Unity engine (see README): time, input, settings, saved
// values, log and JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	/// <summary>Fed by the start: the pointer's screen position, fingers down and keys pressed this frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static int touchCount;

		public static bool GetKeyDown(KeyCode key)
		{
			return engine.keys_down.Contains(key);
		}
	}

	public enum SystemLanguage
	{
		ChineseSimplified,
		ChineseTraditional,
		English,
		French,
		German,
		Indonesian,
		Italian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Turkish,
		Vietnamese,
		Unknown
	}

	/// <summary>identifier, productName, version and systemLanguage are settings the start fills.</summary>
	public static class Application
	{
		public static string identifier = "com.example.game";
		public static string productName = "Game";
		public static string version = "1.0";
		public static SystemLanguage systemLanguage = language_of(CultureInfo.CurrentUICulture);

		/// <summary>Nothing is opened: the URL is printed.</summary>
		public static void OpenURL(string url)
		{
			engine.say("OPEN URL " + url);
		}

		public static void Quit()
		{
			engine.say("QUIT");
			engine.is_quit = true;
		}

		public static SystemLanguage language_of(CultureInfo culture)
		{
			if (culture.TwoLetterISOLanguageName == "zh")
			{
				return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
			}
			SystemLanguage language;
			string english_name = culture.EnglishName.Split(' ')[0];
			return Enum.TryParse(english_name, out language) ? language : SystemLanguage.Unknown;
		}
	}

	/// <summary>This device's details; the id is a setting the start fills.</summary>
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName;
		public static string deviceModel = "stand-in device";
		public static string operatingSystem = Environment.OSVersion.ToString();
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			engine.debug("" + message);
		}
	}

	/// <summary>Values kept in a JSON file (path: a setting), written at each change.</summary>
	public static class PlayerPrefs
	{
		public static string path;
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

		internal static void reload()
		{
			values = path != null && File.Exists(path)
				? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
				: new Dictionary<string, JsonElement>();
		}

		static void set(string key, object value)
		{
			values[key] = JsonSerializer.SerializeToElement(value);
			if (path != null)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
				File.WriteAllText(path, JsonSerializer.Serialize(values));
			}
		}

		static bool get(string key, JsonValueKind kind, out JsonElement value)
		{
			return values.TryGetValue(key, out value) && value.ValueKind == kind;
		}

		public static int GetInt(string key, int default_value = 0)
		{
			JsonElement value;
			int result;
			return get(key, JsonValueKind.Number, out value) && value.TryGetInt32(out result) ? result : default_value;
		}

		public static float GetFloat(string key, float default_value = 0f)
		{
			JsonElement value;
			return get(key, JsonValueKind.Number, out value) ? value.GetSingle() : default_value;
		}

		public static string GetString(string key, string default_value = "")
		{
			JsonElement value;
			return get(key, JsonValueKind.String, out value) ? value.GetString() : default_value;
		}

		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static void SetString(string key, string value) { set(key, value); }
	}

	public static class JsonUtility
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>Fills the public fields of a new T.</summary>
		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}

	/// <summary>There are no assets here: every load finds nothing.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return null;
		}
	}
}
