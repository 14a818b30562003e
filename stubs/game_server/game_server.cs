// Stand-in for the game's server (the real one cannot be had here): a small HTTP server on loopback whose every answer is computed from the requests it got.
// The client POSTs application/x-www-form-urlencoded forms (always with device_id and bundle_id); answers are UTF-8 JSON.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Answers the client's form POSTs on loopback from one in-memory state: each POST is parsed, its
/// device and bundle are recorded and the answer is built under state_lock, and then the whole
/// state is written to data_file when one was given. start loads that file if it exists and runs a
/// background accept loop that hands each request to its own task. stop closes the listener, which
/// makes the loop's wait throw and end. Shares are numbered from 1 in the order they were submitted
/// and are served back as a small HTML page. An unknown path gives 404, and a thrown exception
/// gives 500.
/// </summary>
public class game_server
{
	public int port;
	public string base_url;
	public Func<DateTime> utc_now = () => DateTime.UtcNow;

	// Everything the server remembers; serialized as a whole to data_file.
	class server_state
	{
		public Dictionary<string, List<string>> device_bundles = new Dictionary<string, List<string>>();
		public List<Dictionary<string, string>> shares = new List<Dictionary<string, string>>();
		public Dictionary<string, Dictionary<string, string>> devices = new Dictionary<string, Dictionary<string, string>>();
		public Dictionary<string, Dictionary<string, string>> saves = new Dictionary<string, Dictionary<string, string>>();
	}

	static readonly JsonSerializerOptions file_options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
	static readonly JsonSerializerOptions answer_options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	string data_file;
	server_state state = new server_state();
	readonly object state_lock = new object();
	HttpListener listener;
	Thread serve_thread;

	public game_server(int port, string data_file = null)
	{
		this.port = port;
		this.data_file = data_file;
		base_url = "http://127.0.0.1:" + port + "/";
	}

	public static int free_port()
	{
		var tcp = new TcpListener(IPAddress.Loopback, 0);
		tcp.Start();
		int result = ((IPEndPoint)tcp.LocalEndpoint).Port;
		tcp.Stop();
		return result;
	}

	public void start()
	{
		lock (state_lock)
		{
			if (data_file != null && File.Exists(data_file))
			{
				state = JsonSerializer.Deserialize<server_state>(File.ReadAllText(data_file), file_options) ?? new server_state();
			}
		}
		listener = new HttpListener();
		listener.Prefixes.Add(base_url);
		listener.Start();
		serve_thread = new Thread(serve_loop) { IsBackground = true };
		serve_thread.Start();
	}

	public void stop()
	{
		if (listener == null)
		{
			return;
		}
		listener.Stop();
		listener.Close();
		serve_thread.Join(1000);
		listener = null;
	}

	void serve_loop()
	{
		var own_listener = listener;
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = own_listener.GetContext();
			}
			catch (Exception)
			{
				return; // listener stopped
			}
			Task.Run(() => handle(context));
		}
	}

	void handle(HttpListenerContext context)
	{
		var response = context.Response;
		try
		{
			string method = context.Request.HttpMethod;
			string path = context.Request.Url.AbsolutePath;
			if (method == "GET" && path.StartsWith("/share/page/"))
			{
				string html = share_page(path.Substring("/share/page/".Length));
				if (html == null)
				{
					response.StatusCode = 404;
				}
				else
				{
					write(response, "text/html; charset=utf-8", html);
				}
				return;
			}
			if (method != "POST")
			{
				response.StatusCode = 404;
				return;
			}
			string body;
			using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}
			var form = parse_form(body);
			object answer;
			lock (state_lock)
			{
				record_caller(form);
				answer = answer_post(path, form);
				save();
			}
			if (answer == null)
			{
				response.StatusCode = 404;
				return;
			}
			write(response, "application/json; charset=utf-8", JsonSerializer.Serialize(answer, answer_options));
		}
		catch (Exception)
		{
			response.StatusCode = 500;
		}
		finally
		{
			response.Close();
		}
	}

	// Called under state_lock; null means unknown path.
	object answer_post(string path, Dictionary<string, string> form)
	{
		string device_id = field(form, "device_id");
		switch (path)
		{
			case "/api/UTC_time":
				DateTime now = utc_now();
				return new { year = now.Year, month = now.Month, day = now.Day, hour = now.Hour, minute = now.Minute, second = now.Second };
			case "/api/installed_games":
				List<string> bundles;
				state.device_bundles.TryGetValue(device_id, out bundles);
				string joined = bundles == null ? "" : string.Join("|", bundles);
				return api_result(true, Convert.ToBase64String(Encoding.UTF8.GetBytes(joined)));
			case "/share/submit_content":
				if (field(form, "title") == "")
				{
					return api_result(false, "missing title");
				}
				state.shares.Add(new Dictionary<string, string>
				{
					["title"] = field(form, "title"),
					["character_index"] = field(form, "character_index"),
					["language"] = field(form, "language"),
				});
				return api_result(true, base_url + "share/page/" + state.shares.Count);
			case "/api/device":
				state.devices[device_id] = new Dictionary<string, string>(form);
				return api_result(true, "");
			case "/api/save_game":
				if (field(form, "user_id") == "")
				{
					return api_result(false, "missing user_id");
				}
				var saved = new Dictionary<string, string>(form);
				saved.Remove("device_id");
				saved.Remove("bundle_id");
				state.saves[field(form, "user_id")] = saved;
				return api_result(true, "");
			case "/api/restore":
				if (field(form, "user_id") == "")
				{
					return api_result(false, "missing user_id");
				}
				Dictionary<string, string> fields;
				string total;
				if (!state.saves.TryGetValue(field(form, "user_id"), out fields) || !fields.TryGetValue("purchase_total_usd", out total))
				{
					total = "0";
				}
				return api_result(true, total);
		}
		return null;
	}

	string share_page(string number_text)
	{
		int n;
		string title;
		lock (state_lock)
		{
			if (!int.TryParse(number_text, out n) || n < 1 || n > state.shares.Count)
			{
				return null;
			}
			title = WebUtility.HtmlEncode(state.shares[n - 1]["title"]);
		}
		return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + title + "</title></head>\n<body><h1>" + title + "</h1></body></html>\n";
	}

	void record_caller(Dictionary<string, string> form)
	{
		string device_id = field(form, "device_id");
		string bundle_id = field(form, "bundle_id");
		if (bundle_id == "")
		{
			return;
		}
		List<string> bundles;
		if (!state.device_bundles.TryGetValue(device_id, out bundles))
		{
			bundles = new List<string>();
			state.device_bundles[device_id] = bundles;
		}
		if (!bundles.Contains(bundle_id))
		{
			bundles.Add(bundle_id);
		}
	}

	void save()
	{
		if (data_file != null)
		{
			File.WriteAllText(data_file, JsonSerializer.Serialize(state, file_options));
		}
	}

	static object api_result(bool is_success, string data)
	{
		return new { is_success = is_success, data = data ?? "" };
	}

	static string field(Dictionary<string, string> form, string name)
	{
		string value;
		return form.TryGetValue(name, out value) && value != null ? value : "";
	}

	static Dictionary<string, string> parse_form(string body)
	{
		var form = new Dictionary<string, string>();
		foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = pair.IndexOf('=');
			string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
			string value = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			form[key] = value;
		}
		return form;
	}

	static void write(HttpListenerResponse response, string content_type, string text)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		response.StatusCode = 200;
		response.ContentType = content_type;
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
	}
}
