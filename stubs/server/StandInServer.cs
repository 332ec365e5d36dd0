// Stand-in for the app's servers: one HTTP listener on 127.0.0.1 for every URL the app calls.
// POSTs are dispatched by their "method" form field, GETs by path; each service registers its handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace ServerStandIn
{
	/// <summary>A reply sent as it is (an image) instead of as JSON.</summary>
	public sealed class RawReply
	{
		public readonly byte[] Body;
		public readonly string ContentType;

		public RawReply (byte[] body, string contentType)
		{
			Body = body;
			ContentType = contentType;
		}
	}

	/// <summary>The app's API reply shape: "status" "1"/"0", "error" and "response_string"; add data keys to it.</summary>
	public static class Reply
	{
		public static Dictionary<string, object> Ok (string responseString)
		{
			return new Dictionary<string, object> { ["status"] = "1", ["error"] = "0", ["response_string"] = responseString };
		}

		public static Dictionary<string, object> Fail (string error, string responseString)
		{
			return new Dictionary<string, object> { ["status"] = "0", ["error"] = error, ["response_string"] = responseString };
		}
	}

	public sealed class StandInServer : IDisposable
	{
		public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public readonly int Port;
		public readonly ServerState State;
		public readonly TextWriter Output;
		public string Url => "http://127.0.0.1:" + Port;

		readonly HttpListener listener = new HttpListener ();
		readonly Dictionary<string, Func<Dictionary<string, string>, object>> posts = new Dictionary<string, Func<Dictionary<string, string>, object>> ();
		readonly List<(Func<string, bool> matches, Func<string, object> handler)> gets = new List<(Func<string, bool>, Func<string, object>)> ();

		/// <summary>Port 0 picks a free loopback port. dataFile defaults to data.json beside this assembly; output (OTP prints) to Console.Out.</summary>
		public static StandInServer Start (int port, string dataFile = null, TextWriter output = null)
		{
			return new StandInServer (port, dataFile ?? Path.Combine (Path.GetDirectoryName (typeof (StandInServer).Assembly.Location), "data.json"), output ?? Console.Out);
		}

		StandInServer (int port, string dataFile, TextWriter output)
		{
			Port = port != 0 ? port : FreePort ();
			State = new ServerState (dataFile);
			Output = TextWriter.Synchronized (output);
			LoginService.Register (this);
			PredictionService.Register (this);
			CricketService.Register (this);
			WishService.Register (this);
			DashboardService.Register (this);
			ImageService.Register (this);
			listener.Prefixes.Add (Url + "/");
			listener.Start ();
			Task.Run (Loop);
		}

		/// <summary>Handles POSTs whose "method" field is this name; the handler gets the form fields.</summary>
		public void Post (string method, Func<Dictionary<string, string>, object> handler)
		{
			posts[method] = handler;
		}

		/// <summary>Handles GETs of exactly this path; the handler gets the path.</summary>
		public void Get (string path, Func<string, object> handler)
		{
			Get (p => p == path, handler);
		}

		/// <summary>Handles GETs whose path matches; checked in the order registered.</summary>
		public void Get (Func<string, bool> matches, Func<string, object> handler)
		{
			gets.Add ((matches, handler));
		}

		public void Dispose ()
		{
			listener.Close ();
		}

		static int FreePort ()
		{
			TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop ();
			return port;
		}

		async Task Loop ()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync ();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run (() => Handle (context));
			}
		}

		void Handle (HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				RawReply raw;
				lock (State)
				{
					object reply = Dispatch (context.Request);
					raw = reply as RawReply ?? (reply == null ? null : new RawReply (JsonSerializer.SerializeToUtf8Bytes (reply, reply.GetType (), Json), "application/json; charset=utf-8"));
				}
				if (raw == null)
				{
					response.StatusCode = 404;
				}
				else
				{
					response.ContentType = raw.ContentType;
					response.ContentLength64 = raw.Body.Length;
					response.OutputStream.Write (raw.Body);
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine (e);
				response.StatusCode = 500;
			}
			response.Close ();
		}

		/// <summary>Returns null when no handler takes the request (HTTP 404).</summary>
		object Dispatch (HttpListenerRequest request)
		{
			string path = request.Url.AbsolutePath;
			if (request.HttpMethod == "POST")
			{
				Dictionary<string, string> fields = ReadForm (request);
				if (State.IsUnsupportedVersion (fields.GetValueOrDefault ("app_version")))
				{
					Dictionary<string, object> outdated = Reply.Fail ("7", "This version of app is no longer supported. Please update.");
					outdated["url"] = State.UpdateUrl;
					return outdated;
				}
				return posts.TryGetValue (fields.GetValueOrDefault ("method") ?? string.Empty, out var post) ? post (fields) : null;
			}
			var get = gets.FirstOrDefault (g => g.matches (path));
			return get.handler?.Invoke (path);
		}

		static Dictionary<string, string> ReadForm (HttpListenerRequest request)
		{
			using StreamReader reader = new StreamReader (request.InputStream, Encoding.UTF8);
			var form = HttpUtility.ParseQueryString (reader.ReadToEnd ());
			return form.AllKeys.Where (k => k != null).ToDictionary (k => k, k => form[k]);
		}
	}
}
