// Stand-in for the Unity engine's WWW: a real HTTP GET. The environment variable GAME_WWW_BASE
// (for example http://127.0.0.1:8080) replaces the scheme and host of every URL, so that no run
// calls the address the code names; without it the request goes out as written, and on a machine
// with no network it fails as it would offline. The request completes before the next frame.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url { get; private set; }
		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			string target = url;
			string redirect = Environment.GetEnvironmentVariable("GAME_WWW_BASE");
			if (!string.IsNullOrEmpty(redirect))
			{
				Uri u = new Uri(url);
				target = redirect.TrimEnd('/') + u.PathAndQuery;
			}
			try
			{
				HttpResponseMessage response = client.GetAsync(target).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.InnerException != null ? e.InnerException.Message : e.Message;
				text = "";
			}
			isDone = true;
		}

		public void Dispose() { }
	}

	public class WWWForm
	{
		public byte[] data = new byte[0];
		public void AddBinaryData(string field, byte[] contents, string fileName) { data = contents; }
	}
}
