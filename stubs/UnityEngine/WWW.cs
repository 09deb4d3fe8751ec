// Stands in for UnityEngine (Unity's engine): WWW and WWWForm, real HTTP requests through System.Net.Http.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW
	{
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
		readonly Task task;
		byte[] data = new byte[0];
		string err = "";

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form) { task = Run(url, form); }

		// honours the http_proxy setting as it is when the request starts
		static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY") ?? "";
			lock (clients)
			{
				if (!clients.TryGetValue(proxy, out HttpClient c))
					clients[proxy] = c = new HttpClient(new HttpClientHandler { UseProxy = proxy != "", Proxy = proxy != "" ? new WebProxy(proxy) : null }) { Timeout = TimeSpan.FromSeconds(30) };
				return c;
			}
		}

		async Task Run(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage r = form == null ? await Client().GetAsync(url).ConfigureAwait(false)
					: await Client().PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				data = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { err = e.InnerException?.Message ?? e.Message; }
		}

		internal void Wait() { task.Wait(TimeSpan.FromSeconds(60)); }
		public string error => task.IsCompleted ? err : "";
		byte[] bytes => task.IsCompleted ? data : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
		// a downloaded image: a PNG's size is read from its header
		public Texture2D texture
		{
			get
			{
				byte[] d = bytes;
				Texture2D t = new Texture2D(0, 0);
				// Only a PNG header's width and height are read, with no pixels, and other data
				// gives a 0 by 0 texture, where Unity decodes the image.
				if (d.Length >= 24 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
				{ t.width = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19]; t.height = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23]; }
				return t;
			}
		}
	}
}
