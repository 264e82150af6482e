// Stand-in of the Unity engine: the waits a coroutine yields, and web requests made for real.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly int until;

		public WaitForSeconds(float seconds)
		{
			until = EngineLoop.now + (int)(seconds * 1000);
		}
	}

	public class WWWForm
	{
		readonly List<string> fields = new List<string>();

		public void AddField(string fieldName, string value) => fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));

		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
	}

	// Posts the form through HttpClient, which takes its proxy from the http_proxy/https_proxy settings.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task request;

		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone => request.IsCompleted;

		public WWW(string url, byte[] postData)
		{
			request = Post(url, postData);
		}

		async Task Post(string url, byte[] postData)
		{
			ByteArrayContent content = new ByteArrayContent(postData);
			content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			try
			{
				HttpResponseMessage response = await client.PostAsync(url, content);
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (HttpRequestException e)
			{
				error = e.Message;
			}
		}
	}
}
