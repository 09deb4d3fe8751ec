// Stand-in for the game's web servers (in-game notice server, notice file host, game recommendation
// server): one small local HTTP server with its own data. It also serves as an HTTP proxy (http_proxy),
// answering absolute-URI requests by their path whatever the host, so const addresses reach it too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class GameServers
{
	#region Data
	// notices per language: image, text (".  " breaks the line in the game), link
	static readonly Dictionary<string, string[][]> Notices = new Dictionary<string, string[][]> {
		{ "English", new[] {
			new[] { "notice_event.png", "Weekend event: double gold in every stage.  Good luck, hero!", "page/event" },
			new[] { "notice_update.png", "Version 1.1 is out.  New swords are waiting in the shop.", "page/update" } } },
		{ "Korean", new[] {
			new[] { "notice_event.png", "주말 이벤트: 모든 스테이지에서 골드 두 배.  행운을 빌어요, 용사님!", "page/event" },
			new[] { "notice_update.png", "1.1 버전이 나왔습니다.  상점에서 새 검을 만나 보세요.", "page/update" } } },
	};
	// notice files by name (GET <DataAddressPartern>)
	static readonly Dictionary<string, string> Files = new Dictionary<string, string> {
		{ "PS_FileList", "Event_Weekend\nUpdate_1_1" },
		{ "Event_Weekend", "Weekend event: double gold in every stage, Saturday and Sunday." },
		{ "Update_1_1", "Version 1.1: new swords in the shop, a new stage, faster loading." },
	};
	// recommended page per platform (none for the others: empty answer)
	static readonly Dictionary<string, string> Recommended = new Dictionary<string, string> {
		{ "Android", "page/recommend_android" }, { "iOS", "page/recommend_ios" },
	};
	static readonly string[] Images = { "notice_event.png", "notice_update.png", "notice_file.png" };
	// a 1x1 PNG
	static readonly byte[] Png = Convert.FromBase64String(
		"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
	#endregion

	/// <summary> "METHOD path form" of every request served since Start, in order </summary>
	public static readonly List<string> Requests = new List<string>();

	/// <summary> starts on a free port of 127.0.0.1 and returns the base URL, e.g. http://127.0.0.1:5000 </summary>
	public static string Start()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		new Thread(() => {
			while (true) { TcpClient c = l.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Serve(c)); }
		}) { IsBackground = true }.Start();
		return "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream s = client.GetStream())
			try
			{
				// request line and headers, then the body by Content-Length
				MemoryStream head = new MemoryStream();
				while (!EndsWith(head, "\r\n\r\n")) { int b = s.ReadByte(); if (b < 0) return; head.WriteByte((byte)b); }
				string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
				string[] first = lines[0].Split(' ');
				string host = "", length = "0";
				foreach (string h in lines)
				{
					int i = h.IndexOf(':');
					if (i < 0) continue;
					string name = h.Substring(0, i).Trim().ToLowerInvariant(), value = h.Substring(i + 1).Trim();
					if (name == "host") host = value;
					if (name == "content-length") length = value;
				}
				byte[] body = new byte[int.Parse(length)];
				for (int n = 0; n < body.Length;) { int r = s.Read(body, n, body.Length - n); if (r <= 0) return; n += r; }
				// a proxy request names the whole URI
				string path = first[1];
				if (path.StartsWith("http://")) { Uri u = new Uri(path); host = u.Authority; path = u.AbsolutePath; }
				string formText = Encoding.UTF8.GetString(body);
				lock (Requests) Requests.Add(first[0] + " " + path + " " + WebUtility.UrlDecode(formText));

				byte[] answer = Answer(path, host, Form(formText), out string type);
				string status = answer == null ? "404 Not Found" : "200 OK";
				answer = answer ?? Encoding.UTF8.GetBytes("not found");
				byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type
					+ "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
				s.Write(header, 0, header.Length);
				s.Write(answer, 0, answer.Length);
			}
			catch (IOException) { }
	}

	static byte[] Answer(string path, string host, Dictionary<string, string> form, out string type)
	{
		string file = path.Substring(path.LastIndexOf('/') + 1);
		type = "text/plain; charset=utf-8";
		string text = null;
		if (file == "InGameNotice.php")
		{
			// records joined by ArraySplitChar; fields "Name<FieldSplitChar>Value" joined by DataSplitChar
			string[][] notices = Notices.TryGetValue(Get(form, "Language"), out string[][] n) ? n : Notices["English"];
			string f = Get(form, "FieldSplitChar"), d = Get(form, "DataSplitChar");
			List<string> records = new List<string>();
			foreach (string[] x in notices)
				records.Add("IMG" + f + host + "/InGame_Notice/" + x[0] + d + "Context" + f + x[1] + d + "Link" + f + host + "/" + x[2]);
			text = string.Join(Get(form, "ArraySplitChar"), records);
		}
		else if (file == "RecommandGame.php")
			text = Recommended.TryGetValue(Get(form, "Platform"), out string page)
				? "http://" + host + "/" + page + "?from=" + Get(form, "GameName") + "&mode=" + Get(form, "Mode") : "";
		else if (file.EndsWith(".txt") && Files.TryGetValue(file.Substring(0, file.Length - 4), out string content))
			text = content;
		else if (path.Contains("/page/"))
		{
			type = "text/html; charset=utf-8";
			text = "<html><body>" + file + "</body></html>";
		}
		else if (Array.IndexOf(Images, file) >= 0)
		{
			type = "image/png";
			return Png;
		}
		return text == null ? null : Encoding.UTF8.GetBytes(text);
	}

	static Dictionary<string, string> Form(string body)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] kv = pair.Split('=', 2);
			form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
		}
		return form;
	}

	static string Get(Dictionary<string, string> form, string key) { return form.TryGetValue(key, out string v) ? v : ""; }

	static bool EndsWith(MemoryStream m, string end)
	{
		if (m.Length < end.Length) return false;
		byte[] b = m.GetBuffer();
		for (int i = 0; i < end.Length; i++) if (b[m.Length - end.Length + i] != end[i]) return false;
		return true;
	}
}
