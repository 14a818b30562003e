/// <summary>
/// What a request to the server gave: the answer's text, or why it failed.
/// </summary>
public class request_result
{
	public bool is_success = false;
	public string data = "";
}
