// Part of the plug-in stand-ins (see README): runs the plug-ins' callbacks on a later frame, on the
// game's thread, the way the real plug-ins hand their events back to the game.
using System;
using System.Collections.Generic;
using UnityEngine;

public class plugin_events : MonoBehaviour
{
	static List<Action> pending = new List<Action>();
	static plugin_events instance;

	public static void later(Action action)
	{
		if (instance == null)
		{
			GameObject go = new GameObject("plugin_events");
			instance = go.AddComponent<plugin_events>();
		}
		pending.Add(action);
	}

	void Update()
	{
		List<Action> now = new List<Action>(pending);
		pending.Clear();
		foreach (Action action in now)
		{
			action();
		}
	}
}
