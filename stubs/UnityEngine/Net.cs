// Stands in for Unity's WWW, WWWForm and Ping. Requests are real HTTP; SERVER_URL (e.g.
// http://127.0.0.1:5080) replaces the scheme and host of every URL, and no address written in the
// app is ever contacted: without SERVER_URL only loopback URLs are fetched and Ping never answers.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false });
		internal static int pending;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		byte[] data = new byte[0];
		string failure;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			string target = Target(url);
			Interlocked.Increment(ref pending);
			Task.Run(() => Fetch(target, form));
		}

		public bool isDone => done;
		public string error => done ? failure : null;
		public byte[] bytes => done ? data : new byte[0];
		public string text => done ? Encoding.UTF8.GetString(data) : "";

		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(8, 8);
				t.LoadImage(bytes);
				return t;
			}
		}

		public void Dispose() => cancel.Cancel();

		async Task Fetch(string target, WWWForm form)
		{
			try
			{
				if (target == null) throw new HttpRequestException("Cannot resolve destination host (SERVER_URL is not set)");
				var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, target);
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				using (var response = await client.SendAsync(request, cancel.Token))
				{
					data = await response.Content.ReadAsByteArrayAsync(cancel.Token);
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
			Interlocked.Decrement(ref pending);
		}

		internal static string ServerUrl => Environment.GetEnvironmentVariable("SERVER_URL");

		static string Target(string url)
		{
			if (!string.IsNullOrEmpty(ServerUrl))
			{
				int start = url.IndexOf("://", StringComparison.Ordinal);
				int path = start < 0 ? -1 : url.IndexOfAny(new[] { '/', '?' }, start + 3);
				return ServerUrl.TrimEnd('/') + (path < 0 ? "/" : url.Substring(path));
			}
			bool local = Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Host == "127.0.0.1" || uri.Host == "localhost");
			return local ? url : null;
		}
	}

	public sealed class Ping
	{
		volatile bool done;

		/// <summary>
		/// The address is ignored. The ping counts as answered once a TCP connection to the host
		/// and port of SERVER_URL succeeds, where Unity sends an ICMP echo to the given address.
		/// </summary>
		public Ping(string address)
		{
			if (string.IsNullOrEmpty(WWW.ServerUrl)) return;
			var server = new Uri(WWW.ServerUrl);
			Task.Run(async () =>
			{
				try
				{
					using (var tcp = new TcpClient())
					{
						await tcp.ConnectAsync(server.Host, server.Port);
						done = true;
					}
				}
				catch (SocketException) { }
			});
		}

		public bool isDone => done;
	}
}
