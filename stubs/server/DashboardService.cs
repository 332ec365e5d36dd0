// Stand-in for the app's dashboard service (Constants.SERVICE_URL) and its news list (Constants.TICKER_NEWS_URL):
// the team's players, the live match played over by over from the "dashboard" data (one over per score poll),
// the team's score cards and stats worked out from the "cricket" fixtures and the players' season, news, games,
// the leaderboard from the users' points, the week's trivia ranking, the match count of the predictions' day and
// profile edits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
	public sealed class DashboardService
	{
		readonly StandInServer server;

		DashboardService (StandInServer server)
		{
			this.server = server;
		}

		public static void Register (StandInServer server)
		{
			DashboardService service = new DashboardService (server);
			server.Post ("getGujratPlayerList", f => Data (server.State.Data["players"]));
			server.Post ("getScoreUpdate", f => service.ScoreUpdate ());
			server.Post ("getScoreCard", f => Data (service.ScoreCards ()));
			server.Post ("getTeamStats", f => Data (service.TeamStats ()));
			server.Post ("getGames", f => Data (service.Dashboard["games"]));
			server.Post ("getLeaderboard", f => Data (service.Leaderboard ()));
			server.Post ("getWeeklyWinnerRanking", f => Data (service.TriviaRanking ()));
			server.Post ("getMatchCountInDay", f => service.MatchCount ());
			server.Post ("editProfile", service.EditProfile);
			server.Get ("/apis/rajk0t/news/list", p => new Dictionary<string, object> { ["news"] = service.Dashboard["news"] });
		}

		JsonNode Dashboard => server.State.Data["dashboard"];

		JsonNode Cricket => server.State.Data["cricket"];

		JsonNode Live => Dashboard["live_match"];

		/// <summary>Overs bowled so far in the live match, kept in the data.</summary>
		int PlayedOvers
		{
			get { return (int) Live["played_overs"]; }
			set { Live["played_overs"] = value; }
		}

		JsonNode Fixture => Cricket["fixtures"].AsArray ().First (m => (string) m["match_id"] == (string) Live["fixture"]);

		string TeamId => (string) Dashboard["team_id"];

		JsonNode Team (string id) => CricketService.Team (Cricket, id);

		static Dictionary<string, object> Data (object data)
		{
			Dictionary<string, object> reply = Reply.Ok ("Success");
			reply["data"] = data;
			return reply;
		}

		/// <summary>The live match as it stands, then one more over is played for the next poll.</summary>
		object ScoreUpdate ()
		{
			Dictionary<string, object> match = LiveMatch (out int maxOvers);
			PlayedOvers = Math.Min (PlayedOvers + 1, maxOvers);
			return Data (match);
		}

		sealed class Innings
		{
			public string Team, Bowling;
			public int Runs, Wickets, Balls, Striker, NonStriker = 1;
			public bool Over;
			public List<int[]> Batsmen = new List<int[]> (); // runs, balls, fours, sixes, by batting order
			public Dictionary<string, int[]> Bowlers = new Dictionary<string, int[]> (); // balls, maidens, runs, wickets
			public List<string> BowlerOrder = new List<string> ();
			public JsonNode Data;
		}

		/// <summary>Plays an innings ball by ball for the given overs; it ends at its last over, all out, or on reaching the target.</summary>
		static Innings Play (JsonNode data, string bowling, int overs, int target)
		{
			JsonArray order = data["batting_order"].AsArray (), bowlers = data["bowlers"].AsArray (), balls = data["overs"].AsArray ();
			Innings inn = new Innings { Team = (string) data["team"], Bowling = bowling, Data = data };
			inn.Batsmen.AddRange (order.Select (b => new int[4]));
			int allOut = Math.Min (10, order.Count - 1);
			for (int o = 0; o < overs && !inn.Over; o++)
			{
				string name = (string) bowlers[o % bowlers.Count];
				int[] bowler = inn.Bowlers.GetValueOrDefault (name) ?? (inn.Bowlers[name] = new int[4]);
				inn.BowlerOrder.Remove (name);
				inn.BowlerOrder.Insert (0, name);
				int overRuns = 0, ball = 0;
				foreach (char c in (string) balls[o])
				{
					int[] bat = inn.Batsmen[inn.Striker];
					inn.Balls++; bowler[0]++; bat[1]++; ball++;
					if (c == 'W')
					{
						inn.Wickets++; bowler[3]++;
						inn.Striker = inn.Wickets + 1;
					}
					else
					{
						int runs = c - '0';
						inn.Runs += runs; bowler[2] += runs; bat[0] += runs; overRuns += runs;
						bat[2] += runs == 4 ? 1 : 0;
						bat[3] += runs == 6 ? 1 : 0;
						if (runs % 2 == 1)
						{
							(inn.Striker, inn.NonStriker) = (inn.NonStriker, inn.Striker);
						}
					}
					inn.Over = inn.Wickets == allOut || (target > 0 && inn.Runs >= target);
					if (inn.Over)
					{
						break;
					}
				}
				bowler[1] += ball == 6 && overRuns == 0 ? 1 : 0;
				(inn.Striker, inn.NonStriker) = ball == 6 ? (inn.NonStriker, inn.Striker) : (inn.Striker, inn.NonStriker);
				inn.Over |= o == balls.Count - 1;
			}
			return inn;
		}

		Dictionary<string, object> LiveMatch (out int maxOvers)
		{
			JsonArray innings = Live["innings"].AsArray ();
			string[] teams = Fixture["teams"].AsArray ().Select (t => (string) t).ToArray ();
			maxOvers = innings.Sum (i => i["overs"].AsArray ().Count);
			List<Innings> played = new List<Innings> ();
			int left = PlayedOvers;
			foreach (JsonNode data in innings)
			{
				if (left <= 0)
				{
					break;
				}
				Innings inn = Play (data, teams.First (t => t != (string) data["team"]), left, played.Count == 1 ? played[0].Runs + 1 : 0);
				left -= (inn.Balls + 5) / 6;
				played.Add (inn);
				if (!inn.Over)
				{
					break;
				}
			}
			bool complete = played.Count == 2 && played[1].Over;
			Innings now = played.LastOrDefault (), chase = played.Count == 2 ? played[1] : null;
			string status = (string) Live["tossstatus"];
			if (played.Count == 0)
			{
				status = "Match starts at " + ((string) Fixture["start"]).Split (", ")[1];
			}
			else if (complete)
			{
				status = CricketService.Result (Cricket, played[0].Team, played[0].Runs, chase.Team, chase.Runs, chase.Wickets);
			}
			else if (played[0].Over)
			{
				status = (string) Team ((string) innings[1]["team"])["name"] + " need " + (played[0].Runs + 1 - (chase?.Runs ?? 0)) + " runs in "
					+ (innings[1]["overs"].AsArray ().Count * 6 - (chase?.Balls ?? 0)) + " balls";
			}
			Dictionary<string, object> match = CricketService.Match (Cricket, Fixture, played.Count == 0 ? "preview" : complete ? "complete" : "inprogress", status,
				played.Select (i => (i.Team, i.Runs, i.Wickets, i.Balls)));
			foreach (string key in new[] { "series_id", "series_name", "tossstatus", "toss_winner_id" })
			{
				match[key] = (string) Live[key];
			}
			match["match_desc"] = "Match " + (string) Fixture["match_id"];
			match["type"] = "T20";
			match["day_night"] = "1";
			match["winning_team_id"] = complete ? CricketService.Winner (played[0].Team, played[0].Runs, chase.Team, chase.Runs) : string.Empty;
			match["miniscore"] = new Dictionary<string, object> {
				["batting"] = Side (now?.Team, now, "batsman", now == null ? null : new[] { now.Striker, now.NonStriker }.Where (b => b < now.Batsmen.Count)
					.Select (b => new Dictionary<string, string> { ["name"] = (string) now.Data["batting_order"][b], ["runs"] = now.Batsmen[b][0].ToString (),
						["balls"] = now.Batsmen[b][1].ToString (), ["fours"] = now.Batsmen[b][2].ToString (), ["sixes"] = now.Batsmen[b][3].ToString () })),
				["bowling"] = Side (now?.Bowling, chase == null ? null : played[0], "bowler", now?.BowlerOrder.Take (2)
					.Select (b => new Dictionary<string, string> { ["name"] = b, ["overs"] = CricketService.Overs (now.Bowlers[b][0]), ["maiden"] = now.Bowlers[b][1].ToString (),
						["runs"] = now.Bowlers[b][2].ToString (), ["wkts"] = now.Bowlers[b][3].ToString () })) };
			return match;
		}

		/// <summary>One side of the mini score: the team, its innings score if it has batted, and its players on the field.</summary>
		Dictionary<string, object> Side (string team, Innings innings, string playersKey, IEnumerable<Dictionary<string, string>> players)
		{
			return new Dictionary<string, object> {
				["team_name"] = team == null ? string.Empty : (string) Team (team)["name"], ["team_id"] = team ?? string.Empty,
				["team_score"] = innings == null ? string.Empty : innings.Runs + "/" + innings.Wickets,
				[playersKey] = players?.ToList () ?? new List<Dictionary<string, string>> () };
		}

		/// <summary>The team's played matches, latest first: the live match once it has begun, then the finished fixtures.</summary>
		List<object> ScoreCards ()
		{
			List<object> cards = new List<object> ();
			Dictionary<string, object> live = LiveMatch (out int maxOvers);
			if ((string) live["state"] != "preview")
			{
				cards.Add (new Dictionary<string, object> { ["match_id"] = live["match_id"], ["match"] = live });
			}
			foreach (JsonNode fixture in Cricket["fixtures"].AsArray ().Reverse ())
			{
				JsonArray innings = fixture["innings"].AsArray ();
				if (innings.Count == 2 && fixture["teams"].AsArray ().Any (t => (string) t == TeamId))
				{
					var played = innings.Select (i => ((string) i["team"], (int) i["runs"], (int) i["wickets"], (int) i["balls"])).ToList ();
					string status = CricketService.Result (Cricket, played[0].Item1, played[0].Item2, played[1].Item1, played[1].Item2, played[1].Item3);
					cards.Add (new Dictionary<string, object> { ["match_id"] = (string) fixture["match_id"], ["match"] = CricketService.Match (Cricket, fixture, "complete", status, played) });
				}
			}
			return cards;
		}

		/// <summary>Team totals from its finished fixtures; the rest from the players' season figures.</summary>
		object TeamStats ()
		{
			List<JsonNode> innings = Cricket["fixtures"].AsArray ().Where (m => m["innings"].AsArray ().Count == 2 && m["teams"].AsArray ().Any (t => (string) t == TeamId))
				.SelectMany (m => m["innings"].AsArray ()).ToList ();
			List<JsonNode> season = server.State.Data["players"].AsArray ().ToList ();
			Func<string, int> sum = key => season.Sum (p => (int) p["season"][key]);
			Func<string, JsonNode> best = key => season.OrderByDescending (p => (int) p["season"][key]).First ();
			Func<string, string, string, Dictionary<string, string>> top = (key, nameKey, valueKey) => new Dictionary<string, string> {
				[nameKey] = (string) best (key)["player_name"], [valueKey] = ((int) best (key)["season"][key]).ToString () };
			return new Dictionary<string, object> {
				["batting"] = new Dictionary<string, object> {
					["totalRuns"] = innings.Where (i => (string) i["team"] == TeamId).Sum (i => (int) i["runs"]).ToString (),
					["fiftyCount"] = sum ("fifties").ToString (), ["hundredCount"] = sum ("hundreds").ToString (),
					["totalFours"] = sum ("fours").ToString (), ["totalSixes"] = sum ("sixes").ToString (),
					["maxFours"] = top ("fours", "fullName", "value"), ["maxSixes"] = top ("sixes", "fullName", "value"),
					["mostRuns"] = top ("runs", "playerName", "runs"), ["highestScore"] = top ("high", "playerName", "runs") },
				["bowling"] = new Dictionary<string, object> {
					["totalWickets"] = innings.Where (i => (string) i["team"] != TeamId).Sum (i => (int) i["wickets"]).ToString (),
					["mostWickets"] = top ("wickets", "playerName", "wickets") } };
		}

		/// <summary>Every user by points, highest first; equal points share a rank.</summary>
		object Leaderboard ()
		{
			return server.State.Users.OrderByDescending (u => u.Points).Select (u => new Dictionary<string, string> {
				["user_id"] = u.Id, ["users_name"] = u.UsersName, ["points"] = u.Points.ToString (),
				["rank"] = (server.State.Users.Count (o => o.Points > u.Points) + 1).ToString () }).ToList ();
		}

		/// <summary>The week's trivia scores by points, the earlier submission first on equal points.</summary>
		object TriviaRanking ()
		{
			return Dashboard["trivia_week"].AsArray ().Where (s => server.State.UserById ((string) s["user_id"]) != null)
				.OrderByDescending (s => (int) s["points"]).ThenBy (s => (string) s["submited_date"])
				.Select ((s, i) => new Dictionary<string, string> {
					["user_id"] = (string) s["user_id"], ["users_name"] = server.State.UserById ((string) s["user_id"]).UsersName,
					["points"] = ((int) s["points"]).ToString (), ["submited_date"] = (string) s["submited_date"], ["rank"] = (i + 1).ToString () }).ToList ();
		}

		/// <summary>The fixtures on the day of the match that fans predict today.</summary>
		object MatchCount ()
		{
			JsonNode predicted = Cricket["fixtures"].AsArray ().First (m => (string) m["match_id"] == (string) server.State.Data["predictions"]["match_id"]);
			string day = ((string) predicted["start"]).Split (", ")[0];
			int count = Cricket["fixtures"].AsArray ().Count (m => ((string) m["start"]).Split (", ")[0] == day);
			return Reply.Ok (count == 1 ? "There is 1 match today." : "There are " + count + " matches today.");
		}

		object EditProfile (Dictionary<string, string> fields)
		{
			User user = server.State.UserByToken (fields.GetValueOrDefault ("user_access_token"));
			string email = fields.GetValueOrDefault ("email_id") ?? string.Empty;
			if (user == null)
			{
				return Reply.Fail ("1", "Please sign up to use this feature.");
			}
			User other = server.State.UserByEmail (email);
			if (other != null && other != user)
			{
				return Reply.Fail ("1", "This email id is already registered with another account.");
			}
			user.UsersName = fields.GetValueOrDefault ("users_name") ?? user.UsersName;
			user.EmailId = email;
			user.Location = fields.GetValueOrDefault ("location") ?? user.Location;
			return Reply.Ok ("Profile updated successfully.");
		}
	}
}
