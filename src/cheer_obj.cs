using System;
using UnityEngine;

/// <summary>
/// A cheer of the win popup: its words and its sound.
/// </summary>
[Serializable]
public class cheer_obj
{
	public string message;
	public AudioClip sound;
}
