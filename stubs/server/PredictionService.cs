// Stand-in for the app's prediction server (https://prediction-server.example/index) and the toss-pick
// clearing on the sign-in server: the day's match from the "predictions" data, the users' picks kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace ServerStandIn
{
	public sealed class PredictionService
	{
		// PredictionOption numbers the app casts from "predicttoss" / "predictmatch".
		const int TournamentEnded = 1, PredictionClosed = 2, CanPredict = 3, AlreadyPredict = 4;

		public sealed class Team
		{
			[JsonPropertyName ("id")] public string Id { get; set; }
			[JsonPropertyName ("name")] public string Name { get; set; }
		}

		public sealed class Day
		{
			[JsonPropertyName ("tournament_ended")] public bool TournamentEnded { get; set; }
			[JsonPropertyName ("match_id")] public string MatchId { get; set; }
			[JsonPropertyName ("teams")] public List<Team> Teams { get; set; }
			[JsonPropertyName ("scorecard_url")] public string ScorecardUrl { get; set; }
			[JsonPropertyName ("toss_open")] public bool TossOpen { get; set; }
			[JsonPropertyName ("toss_winner_team")] public string TossWinnerTeam { get; set; }
			[JsonPropertyName ("match_open")] public bool MatchOpen { get; set; }
			[JsonPropertyName ("match_winner_team")] public string MatchWinnerTeam { get; set; }
		}

		/// <summary>One kind of prediction (toss or match): its reply keys, wording and the picks by user id.</summary>
		sealed class Kind
		{
			public string OptionKey, WinnerKey, Title, Event;
			public Func<Day, bool> Open;
			public Func<Day, string> Winner;
			public readonly Dictionary<string, string> Picks = new Dictionary<string, string> ();
		}

		readonly StandInServer server;
		readonly Kind toss = new Kind { OptionKey = "predicttoss", WinnerKey = "toss_winner_team", Title = "Toss", Event = "win the toss", Open = d => d.TossOpen, Winner = d => d.TossWinnerTeam };
		readonly Kind match = new Kind { OptionKey = "predictmatch", WinnerKey = "match_winner_team", Title = "Match", Event = "win the match", Open = d => d.MatchOpen, Winner = d => d.MatchWinnerTeam };

		PredictionService (StandInServer server)
		{
			this.server = server;
		}

		/// <summary>Read on each request, so a change to the data (the toss is done, the match ends) shows at once.</summary>
		Day Today => server.State.Section<Day> ("predictions");

		public static void Register (StandInServer server)
		{
			PredictionService service = new PredictionService (server);
			server.Post ("predictedForToss", f => service.Fetch (service.toss, f));
			server.Post ("predictedForMatch", f => service.Fetch (service.match, f));
			server.Post ("manageTossprediction", f => service.Manage (service.toss, f));
			server.Post ("manageMatchprediction", f => service.Manage (service.match, f));
			server.Post ("deleteTossprediction", service.DeleteToss);
		}

		object Fetch (Kind kind, Dictionary<string, string> fields)
		{
			User user = server.State.UserByToken (fields.GetValueOrDefault ("user_access_token"));
			if (user == null)
			{
				return Reply.Fail ("1", "Sign In : Please sign up to use this feature.");
			}
			Day day = Today;
			string picked = kind.Picks.GetValueOrDefault (user.Id);
			Dictionary<string, object> data = new Dictionary<string, object> { ["match_id"] = day.MatchId };
			Dictionary<string, object> reply;
			int option;
			if (day.TournamentEnded)
			{
				option = TournamentEnded;
				reply = Reply.Ok ("Tournament Ended : Thank you for predicting this season.");
			}
			else if (!kind.Open (day))
			{
				option = PredictionClosed;
				data[kind.WinnerKey] = kind.Winner (day);
				data["alreay_predicted_team"] = picked ?? string.Empty;
				reply = Reply.Ok (kind.Title + " Prediction Closed : " + (string.IsNullOrEmpty (kind.Winner (day)) ? "Result awaited." : TeamName (day, kind.Winner (day)) + " won."));
			}
			else if (picked != null)
			{
				option = AlreadyPredict;
				data["alreay_predicted_team"] = picked;
				data["teams"] = day.Teams;
				reply = Reply.Ok ("Already Predicted : You picked " + TeamName (day, picked) + " to " + kind.Event + ".");
			}
			else
			{
				option = CanPredict;
				data["teams"] = day.Teams;
				data["scorecard_url"] = day.ScorecardUrl;
				reply = Reply.Ok (kind.Title + " Prediction : Who will " + kind.Event + "?");
			}
			reply[kind.OptionKey] = option.ToString ();
			reply["data"] = data;
			return reply;
		}

		object Manage (Kind kind, Dictionary<string, string> fields)
		{
			User user = server.State.UserByToken (fields.GetValueOrDefault ("user_access_token"));
			Day day = Today;
			string team = fields.GetValueOrDefault ("predict_answer");
			if (user == null)
			{
				return Reply.Fail ("1", "Sign In : Please sign up to use this feature.");
			}
			if (day.TournamentEnded || !kind.Open (day) || fields.GetValueOrDefault ("match_id") != day.MatchId)
			{
				return Reply.Fail ("2", kind.Title + " Prediction Closed : Predictions for this match are closed.");
			}
			if (kind.Picks.ContainsKey (user.Id))
			{
				return Reply.Fail ("3", "Already Predicted : You picked " + TeamName (day, kind.Picks[user.Id]) + " to " + kind.Event + ".");
			}
			if (day.Teams.All (t => t.Id != team))
			{
				return Reply.Fail ("4", "Invalid Team : Please pick one of the two teams.");
			}
			kind.Picks[user.Id] = team;
			int fans = kind.Picks.Values.Count (t => t == team);
			return Reply.Ok ("Thank You : You picked " + TeamName (day, team) + " to " + kind.Event + ", with " + fans + (fans == 1 ? " fan" : " fans") + " so far.");
		}

		object DeleteToss (Dictionary<string, string> fields)
		{
			User user = server.State.UserByToken (fields.GetValueOrDefault ("user_access_token"));
			if (user == null)
			{
				return Reply.Fail ("1", "Sign In : Please sign up to use this feature.");
			}
			return toss.Picks.Remove (user.Id) ? Reply.Ok ("Cleared : Your toss prediction is removed.") : Reply.Fail ("5", "Nothing To Clear : You have no toss prediction.");
		}

		static string TeamName (Day day, string id)
		{
			return day.Teams.FirstOrDefault (t => t.Id == id)?.Name ?? id;
		}
	}
}
