// Stand-in for the app's servers: the state shared by the services, loaded from the data file and kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace ServerStandIn
{
	public sealed class User
	{
		[JsonPropertyName ("id")] public string Id { get; set; } = string.Empty;
		[JsonPropertyName ("users_name")] public string UsersName { get; set; } = string.Empty;
		[JsonPropertyName ("email_id")] public string EmailId { get; set; } = string.Empty;
		[JsonPropertyName ("location")] public string Location { get; set; } = string.Empty;
		[JsonPropertyName ("mobile_no")] public string MobileNo { get; set; } = string.Empty;
		[JsonPropertyName ("country_code")] public string CountryCode { get; set; } = string.Empty;
		[JsonPropertyName ("points")] public int Points { get; set; }
		[JsonPropertyName ("user_access_token")] public string UserAccessToken { get; set; } = string.Empty;
	}

	/// <summary>The server stand-in locks this object around every handler, so handlers need no locking of their own.</summary>
	public sealed class ServerState
	{
		/// <summary>The whole data file, one section per key ("app", "users", ...).</summary>
		public readonly JsonObject Data;
		public readonly List<User> Users;

		public ServerState (string dataFile)
		{
			Data = JsonNode.Parse (File.ReadAllText (dataFile)).AsObject ();
			Users = Section<List<User>> ("users") ?? new List<User> ();
		}

		/// <summary>A section of the data file read as T (null when the file has none).</summary>
		public T Section<T> (string key)
		{
			return Data[key] == null ? default : Data[key].Deserialize<T> (StandInServer.Json);
		}

		public string UpdateUrl => (string) Data["app"]?["update_url"] ?? string.Empty;

		public bool IsUnsupportedVersion (string appVersion)
		{
			return appVersion != null && (Data["app"]?["unsupported_versions"]?.AsArray ().Any (v => (string) v == appVersion) ?? false);
		}

		/// <summary>The signed-in user for a token; null for none, empty (guest) or unknown.</summary>
		public User UserByToken (string token)
		{
			return string.IsNullOrEmpty (token) ? null : Users.FirstOrDefault (u => u.UserAccessToken == token);
		}

		public User UserById (string id)
		{
			return Users.FirstOrDefault (u => u.Id == id);
		}

		public User UserByPhone (string mobileNo)
		{
			return string.IsNullOrEmpty (mobileNo) ? null : Users.FirstOrDefault (u => u.MobileNo == mobileNo);
		}

		public User UserByEmail (string email)
		{
			return string.IsNullOrEmpty (email) ? null : Users.FirstOrDefault (u => string.Equals (u.EmailId, email, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Adds a user with the next free numeric id.</summary>
		public User AddUser (User user)
		{
			user.Id = (Users.Select (u => int.TryParse (u.Id, out int n) ? n : 0).DefaultIfEmpty ().Max () + 1).ToString ();
			Users.Add (user);
			return user;
		}
	}
}
