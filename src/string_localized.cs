using UnityEngine;
using System.Collections.Generic;

public partial class string_localized
{
	/// <summary>
	/// Holds a languageKey value from LIST_LANGUAGE_OBJ, not a display name.
	/// </summary>
	public static string language_selected;
	/// <summary>
	/// Storage key under which the chosen language key is saved.
	/// </summary>
	private static string SETTING_LANGUAGE = "SETTING_LANGUAGE";

	public class language_obj
	{
		public string languageKey;
		public string languageDisplayName;
	}

	/// <summary>
	/// Order here is the order players see; keys come from the consts below, which are compile-time
	/// constants so they are already set when this static list is built. Key and display name
	/// differ for some entries, e.g. key "German" shows as "Deutsch".
	/// </summary>
	public static List<language_obj> LIST_LANGUAGE_OBJ = new List<language_obj> {
		new language_obj {languageKey = EN, languageDisplayName = "English"},
		new language_obj {languageKey = RU, languageDisplayName = "Russian"},
		new language_obj {languageKey = PO, languageDisplayName = "Português do Brasil"},
		new language_obj {languageKey = VN, languageDisplayName = "Vietnamese"},
		new language_obj {languageKey = TR, languageDisplayName = "Turkish"},
		new language_obj {languageKey = DE, languageDisplayName = "Deutsch"},
		new language_obj {languageKey = FR, languageDisplayName = "Français"},
		new language_obj {languageKey = ES, languageDisplayName = "Español"},
		new language_obj {languageKey = KR, languageDisplayName = "Korean"},
		new language_obj {languageKey = JP, languageDisplayName = "日本語"},
		new language_obj {languageKey = CN, languageDisplayName = "简体中文"},
		new language_obj {languageKey = TW, languageDisplayName = "繁體中文"},
		new language_obj {languageKey = ID, languageDisplayName = "Bahasa Indonesia"}
	};

	// language key consts
	private const string EN = "English";
	private const string RU = "Russian";
	private const string PO = "Portuguese";
	private const string VN = "Vietnamese";
	private const string TR = "Turkish";
	private const string DE = "German";
	private const string FR = "French";
	private const string ES = "Spanish";
	private const string KR = "Korean";
	private const string JP = "Japanese";
	private const string CN = "ChineseSimplified";
	private const string TW = "ChineseTraditional";
	/// <summary>
	/// IT has no entry in LIST_LANGUAGE_OBJ, so Italian is not offered.
	/// </summary>
	private const string IT = "Italian";
	private const string ID = "Indonesian";
}
