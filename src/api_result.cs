using System;

/// <summary>
/// The server's JSON answer.
/// </summary>
[Serializable]
public class api_result
{
	public bool is_success;
	public string data;
}
