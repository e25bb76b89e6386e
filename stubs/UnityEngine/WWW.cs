// Stand-in for the Unity engine's WWW: a real HTTP GET run in the background with HttpClient, which honours the
// usual http_proxy setting.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		string body = "", failure;

		public WWW(string url)
		{
			this.url = url;
			Task.Run(Fetch);
		}

		async Task Fetch()
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					if (response.IsSuccessStatusCode) body = await response.Content.ReadAsStringAsync();
					else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { failure = e.InnerException != null ? e.InnerException.Message : e.Message; }
			finally { done = true; }
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public string text { get { return done ? body : ""; } }
		public string error { get { return done ? failure : null; } }
	}
}
