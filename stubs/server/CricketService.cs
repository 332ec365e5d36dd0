// Stand-in for the app's cricket data on its API server (Constants.SERVICE_URL): the season's fixtures with
// results, the points table and tournament stats worked out from the "cricket" data, and one player's detailed stats.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
	public sealed class CricketService
	{
		readonly StandInServer server;

		CricketService (StandInServer server)
		{
			this.server = server;
		}

		public static void Register (StandInServer server)
		{
			CricketService service = new CricketService (server);
			server.Post ("getMatchFixtures", f => service.Fixtures ());
			server.Post ("getPointsTally", f => service.PointsTally ());
			server.Post ("getTournamentStats", f => service.TournamentStats ());
			server.Post ("getPlayerDetailedStats", service.PlayerDetailedStats);
		}

		JsonNode Cricket => server.State.Data["cricket"];

		internal static JsonNode Team (JsonNode cricket, string id) => cricket["teams"].AsArray ().First (t => (string) t["id"] == id);

		JsonNode Team (string id) => Team (Cricket, id);

		static int Int (JsonNode node) => (int) node;

		internal static string Overs (int balls) => balls / 6 + "." + balls % 6;

		object Fixtures ()
		{
			List<object> matches = new List<object> ();
			foreach (JsonNode fixture in Cricket["fixtures"].AsArray ())
			{
				JsonArray innings = fixture["innings"].AsArray ();
				bool complete = innings.Count == 2;
				Dictionary<string, object> match = Match (Cricket, fixture, complete ? "complete" : "preview", complete ? Result (innings) : string.Empty,
					innings.Select (inn => ((string) inn["team"], Int (inn["runs"]), Int (inn["wickets"]), Int (inn["balls"]))));
				match["match_desc"] = "Match " + (string) fixture["match_id"];
				match["type"] = "T20";
				match["winning_team_id"] = complete ? Winner (innings) : string.Empty;
				matches.Add (match);
			}
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["data"] = matches;
			return reply;
		}

		static string Winner (JsonArray innings) => Winner ((string) innings[0]["team"], Int (innings[0]["runs"]), (string) innings[1]["team"], Int (innings[1]["runs"]));

		string Result (JsonArray innings) => Result (Cricket, (string) innings[0]["team"], Int (innings[0]["runs"]), (string) innings[1]["team"],
			Int (innings[1]["runs"]), Int (innings[1]["wickets"]));

		/// <summary>The winning team's id, empty for a tie.</summary>
		internal static string Winner (string first, int firstRuns, string second, int secondRuns)
		{
			return firstRuns == secondRuns ? string.Empty : firstRuns > secondRuns ? first : second;
		}

		internal static string Result (JsonNode cricket, string first, int firstRuns, string second, int secondRuns, int secondWickets)
		{
			if (firstRuns == secondRuns)
			{
				return "Match tied";
			}
			string winner = (string) Team (cricket, Winner (first, firstRuns, second, secondRuns))["name"];
			return firstRuns > secondRuns ? winner + " won by " + (firstRuns - secondRuns) + " runs" : winner + " won by " + (10 - secondWickets) + " wickets";
		}

		/// <summary>A match as ParseMatchData reads it: teams, venue and one scorecard entry per innings (team, runs, wickets, balls).</summary>
		internal static Dictionary<string, object> Match (JsonNode cricket, JsonNode fixture, string state, string status, IEnumerable<(string team, int runs, int wickets, int balls)> innings)
		{
			return new Dictionary<string, object> {
				["match_id"] = (string) fixture["match_id"],
				["start_timestamp"] = (string) fixture["start"],
				["state"] = state,
				["status"] = status,
				["venue"] = fixture["venue"],
				["teams"] = fixture["teams"].AsArray ().Select (t => new Dictionary<string, string> {
					["id"] = (string) t, ["name"] = (string) Team (cricket, (string) t)["name"], ["short_name"] = (string) Team (cricket, (string) t)["short_name"] }).ToList (),
				["scorecard"] = innings.Select ((inn, i) => new Dictionary<string, string> {
					["innings_id"] = (i + 1).ToString (), ["bat_team_id"] = inn.team, ["bat_team_name"] = (string) Team (cricket, inn.team)["name"],
					["score"] = inn.runs.ToString (), ["wickets"] = inn.wickets.ToString (), ["overs"] = Overs (inn.balls) }).ToList () };
		}

		sealed class Row
		{
			public string Id;
			public int Played, Won, Lost, Tied, RunsFor, BallsFor, RunsAgainst, BallsAgainst;
			public int Points => Won * 2 + Tied;
			// Net run rate; a side bowled out counts its full 20 overs.
			public double NetRR => (BallsFor == 0 ? 0 : RunsFor * 6.0 / BallsFor) - (BallsAgainst == 0 ? 0 : RunsAgainst * 6.0 / BallsAgainst);
		}

		object PointsTally ()
		{
			Dictionary<string, Row> rows = Cricket["teams"].AsArray ().ToDictionary (t => (string) t["id"], t => new Row { Id = (string) t["id"] });
			foreach (JsonNode match in Cricket["fixtures"].AsArray ())
			{
				JsonArray innings = match["innings"].AsArray ();
				if (innings.Count != 2)
				{
					continue;
				}
				string winner = Winner (innings);
				for (int i = 0; i < 2; i++)
				{
					JsonNode bat = innings[i], bowl = innings[1 - i];
					Row row = rows[(string) bat["team"]];
					row.Played++;
					row.Won += winner == (string) bat["team"] ? 1 : 0;
					row.Lost += winner == (string) bowl["team"] ? 1 : 0;
					row.Tied += winner == string.Empty ? 1 : 0;
					row.RunsFor += Int (bat["runs"]);
					row.BallsFor += Int (bat["wickets"]) == 10 ? 120 : Int (bat["balls"]);
					row.RunsAgainst += Int (bowl["runs"]);
					row.BallsAgainst += Int (bowl["wickets"]) == 10 ? 120 : Int (bowl["balls"]);
				}
			}
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["data"] = rows.Values.OrderByDescending (r => r.Points).ThenByDescending (r => r.NetRR).Select (r => new Dictionary<string, string> {
				["team_id"] = r.Id, ["team_name"] = (string) Team (r.Id)["name"], ["matches"] = r.Played.ToString (), ["won"] = r.Won.ToString (),
				["lost"] = r.Lost.ToString (), ["net_rr"] = r.NetRR.ToString ("+0.000;-0.000", CultureInfo.InvariantCulture), ["points"] = r.Points.ToString () }).ToList ();
			return reply;
		}

		object TournamentStats ()
		{
			JsonArray batting = Cricket["tournament_stats"]["batting"].AsArray ();
			JsonArray bowling = Cricket["tournament_stats"]["bowling"].AsArray ();
			Func<string, Dictionary<string, string>> most = key => batting.OrderByDescending (p => Int (p[key])).Select (p => new Dictionary<string, string> {
				["fullName"] = (string) p["name"], ["value"] = Int (p[key]).ToString () }).First ();
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["data"] = new Dictionary<string, object> {
				["batting"] = new Dictionary<string, object> {
					["mostRuns"] = batting.OrderByDescending (p => Int (p["runs"])).Take (5).Select (p => new Dictionary<string, string> {
						["playerName"] = (string) p["name"], ["runs"] = Int (p["runs"]).ToString (), ["teamShort"] = (string) p["team"] }).ToList (),
					["maxFours"] = most ("fours"),
					["maxSixes"] = most ("sixes") },
				["bowling"] = new Dictionary<string, object> {
					["mostWickets"] = bowling.OrderByDescending (p => Int (p["wickets"])).Take (5).Select (p => new Dictionary<string, string> {
						["playerName"] = (string) p["name"], ["wickets"] = Int (p["wickets"]).ToString (), ["teamShort"] = (string) p["team"] }).ToList () } };
			return reply;
		}

		object PlayerDetailedStats (Dictionary<string, string> fields)
		{
			JsonNode player = Cricket["player_stats"].AsArray ().FirstOrDefault (p => (string) p["player_id"] == fields.GetValueOrDefault ("player_id"));
			if (player == null)
			{
				return Reply.Fail ("1", "Player not found.");
			}
			JsonNode bat = player["batting"], bowl = player["bowling"];
			int outs = Int (bat["innings"]) - Int (bat["not_outs"]);
			Func<double, string> two = v => v.ToString ("0.00", CultureInfo.InvariantCulture);
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["data"] = new Dictionary<string, string> {
				["playerId"] = (string) player["player_id"],
				["playerName"] = (string) player["player_name"],
				["coverImgUrl"] = (string) player["cover_image"],
				["bornDate"] = (string) player["born"],
				["battingStyle"] = (string) player["batting_style"],
				["bowlingStyle"] = (string) player["bowling_style"],
				["nationality"] = (string) player["nationality"],
				["birthPlace"] = (string) player["birth_place"],
				["biodata"] = (string) player["biodata"],
				["gameMode"] = "T20",
				["role"] = (string) player["role"],
				["battingMatchCount"] = Int (bat["matches"]).ToString (),
				["totalRuns"] = Int (bat["runs"]).ToString (),
				["highestScore"] = Int (bat["highest"]).ToString (),
				["battingAvg"] = two (outs == 0 ? 0 : Int (bat["runs"]) / (double) outs),
				["battingStrikeRate"] = two (Int (bat["balls"]) == 0 ? 0 : Int (bat["runs"]) * 100.0 / Int (bat["balls"])),
				["hundreds"] = Int (bat["hundreds"]).ToString (),
				["fifties"] = Int (bat["fifties"]).ToString (),
				["bowlingMatchCount"] = Int (bowl["matches"]).ToString (),
				["totalWickets"] = Int (bowl["wickets"]).ToString (),
				["bestBowlingFigure"] = (string) bowl["best"],
				["bowlingEconomy"] = two (Int (bowl["balls"]) == 0 ? 0 : Int (bowl["runs"]) * 6.0 / Int (bowl["balls"])),
				["balls"] = Int (bowl["balls"]).ToString (),
				["fourWicketHalls"] = Int (bowl["four_w"]).ToString (),
				["fiveWicketHalls"] = Int (bowl["five_w"]).ToString () };
			return reply;
		}
	}
}
