// Stand-in for the app's wish service (http://wishservice.example/index): fans' wishes for the team and for each
// of its players, counted from the "wishes" data on; the players are those of the "players" section (else "cricket").
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
	public sealed class WishService
	{
		readonly StandInServer server;
		int teamCount;
		readonly Dictionary<string, int> playerCounts;

		WishService (StandInServer server)
		{
			this.server = server;
			teamCount = (int?) server.State.Data["wishes"]?["team"] ?? 0;
			playerCounts = server.State.Data["wishes"]?["players"]?.AsObject ().ToDictionary (p => p.Key, p => (int) p.Value) ?? new Dictionary<string, int> ();
		}

		public static void Register (StandInServer server)
		{
			WishService service = new WishService (server);
			server.Post ("getAllGujratPlayerWishList", f => service.PlayerList ());
			server.Post ("getGujratTeamWishCount", f => service.TeamCount ());
			server.Post ("teamWishList", f => service.WishTeam ());
			server.Post ("playerWishList", service.WishPlayer);
		}

		IEnumerable<string> PlayerIds => (server.State.Data["players"] ?? server.State.Data["cricket"]["player_stats"]).AsArray ().Select (p => (string) p["player_id"]);

		object PlayerList ()
		{
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["data"] = PlayerIds.Select (id => new Dictionary<string, string> { ["player_id"] = id, ["wishCount"] = playerCounts.GetValueOrDefault (id).ToString () }).ToList ();
			return reply;
		}

		object TeamCount ()
		{
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["wishCount"] = teamCount.ToString ();
			return reply;
		}

		object WishTeam ()
		{
			teamCount++;
			return TeamCount ();
		}

		object WishPlayer (Dictionary<string, string> fields)
		{
			string id = fields.GetValueOrDefault ("player_id");
			if (!PlayerIds.Contains (id))
			{
				return Reply.Fail ("1", "No such player.");
			}
			playerCounts[id] = playerCounts.GetValueOrDefault (id) + 1;
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["wishCount"] = playerCounts[id].ToString ();
			return reply;
		}
	}
}
