/*
 * Tags each game event with its kind and writes it as one log line through Debug.Log; every public
 * method only picks the kind and passes its arguments on to write. Action and label default to
 * empty, so UI("shop") logs "ANALYTICS UI: shop |  | ".
 */
using UnityEngine;

/// <summary>
/// Game events, written to the log.
/// </summary>
public class analytics
{
	public static void UI(string category, string action = "", string label = "") { write("UI", category, action, label); }
	public static void ADS(string category, string action = "", string label = "") { write("ADS", category, action, label); }
	public static void BUG(string category, string action = "", string label = "") { write("BUG", category, action, label); }
	public static void FINANCIAL(string category, string action = "", string label = "") { write("FINANCIAL", category, action, label); }
	public static void FRAUD(string category, string action = "", string label = "") { write("FRAUD", category, action, label); }
	public static void LOCALIZED(string category, string action = "", string label = "") { write("LOCALIZED", category, action, label); }
	public static void MARKETING(string category, string action = "", string label = "") { write("MARKETING", category, action, label); }
	public static void PLAY(string category, string action = "", string label = "") { write("PLAY", category, action, label); }

	static void write(string kind, string category, string action, string label)
	{
		// The fields are joined with " | " in a fixed order, so a reader can split on that
		// separator unless a field contains it itself.
		Debug.Log("ANALYTICS " + kind + ": " + category + " | " + action + " | " + label);
	}
}
