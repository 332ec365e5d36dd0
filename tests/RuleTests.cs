/*
 * Calls the app's parsing and login code directly, with no server and no shell commands.
 * ConverterScript turns MiniJSON dictionaries into player, match, scorecard and tournament-stat
 * entities. LoginManager saves and clears a session in a prefs file chosen through
 * PLAYERPREFS_FILE. Json lets the test literals use single quotes, and Player fills a fixed player
 * record in which only stats, nationality, age and origin vary.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The parsing and session rules the jobs rest on, through the app's own code with no server.</summary>
public class RuleTests
{
	/// <summary>
	/// Every single quote becomes a double quote, so the literals cannot contain apostrophes. The
	/// decoded root is cast to IDictionary.
	/// </summary>
	static IDictionary Json(string text)
	{
		return (IDictionary) MiniJSON.JsonDecode(text.Replace('\'', '"'));
	}

	/// <summary>
	/// Each call passes false as the second argument of GetPlayerObjFromIDictionary.
	/// </summary>
	static PlayerEntity Player(string bat, string bowl, string nationality, int age, int origin)
	{
		return ConverterScript.GetPlayerObjFromIDictionary(Json("{'player_id':'7','player_name':'Arjun Desai','player_role':'Batsman'," +
			"'nationality':'" + nationality + "','age':'" + age + "','origin_type':'" + origin + "','role_type':'1','player_image':''," +
			"'batting_stats':" + bat + ",'bowling_stats':" + bowl + "}"), false);
	}

	[Fact]
	public void PlayerStatsFallBackIplT20OdiAndIndiansUpTo22AreUnder22()
	{
		// Strike rate takes ipl 140.5 because it is set. Economy skips ipl 0.0 and the empty t20
		// to take odi 4.8. India at age 22 counts as under 22.
		PlayerEntity p = Player("{'ipl':'140.5','t20':'130.0','odi':'90.0'}", "{'ipl':'0.0','t20':'','odi':'4.8'}", "India", 22, 1);
		Assert.Equal(("7", "Arjun Desai", "140.5", "4.8", Enums.ORIGIN_TYPE.BCCI_UNDER_22), (p.PlayerId, p.PlayerName, p.PlayerSR, p.PlayerECO, p.OriginType));

		// An empty ipl falls through to t20 120.0, and all-zero bowling stays 0.0. Age 23 makes
		// the player an Indian national.
		p = Player("{'ipl':'','t20':'120.0','odi':'80.0'}", "{'ipl':'0.0','t20':'0.0','odi':'0.0'}", "India", 23, 1);
		Assert.Equal(("120.0", "0.0", Enums.ORIGIN_TYPE.INDIAN_NATIONAL), (p.PlayerSR, p.PlayerECO, p.OriginType));

		// ipl and t20 of 0.0 fall through to odi 88.1, and an empty ipl economy gives t20 7.5. A
		// non-Indian nationality is FOREIGN.
		p = Player("{'ipl':'0.0','t20':'0.0','odi':'88.1'}", "{'ipl':'','t20':'7.5','odi':'5.0'}", "Australia", 20, 3);
		Assert.Equal(("88.1", "7.5", Enums.ORIGIN_TYPE.FOREIGN), (p.PlayerSR, p.PlayerECO, p.OriginType));
	}

	[Fact]
	public void ParseMatchDataReadsTeamsMiniScoreAndScorecards()
	{
		// The null team is dropped, so ScoreTeamList holds two. The keys "sixes", "maiden" and
		// "wkts" fill sixers, maidens and wickets.
		MatchEntity m = ConverterScript.ParseMatchData(Json("{'match_id':'5','state':'inprogress','status':'MEL need 20'," +
			"'venue':{'name':'Lions Ground','location':'Rajkot'},'teams':[{'id':'346','name':'Melretec Lions','short_name':'MEL'},null,{'id':'59','short_name':'MTS'}]," +
			"'miniscore':{'batting':{'team_name':'MEL','team_score':'140/3','batsman':[{'name':'Arjun Desai','runs':'61','balls':'40','fours':'5','sixes':'3'}]}," +
			"'bowling':{'team_name':'MTS','bowler':[{'name':'Dev Rana','overs':'4','maiden':'1','runs':'22','wkts':'2'}]}}," +
			"'scorecard':[{'innings_id':'1','bat_team_name':'MTS','score':'159','wickets':'8','overs':'20'}]}"));
		Assert.Equal(("5", "inprogress", "MEL need 20", "Rajkot"), (m.match_id, m.state, m.status, m.venue.location));
		Assert.Equal(new[] { "MEL", "MTS" }, m.ScoreTeamList.Select(t => t.short_name));
		BatsmenEntity bat = Assert.Single(m.miniScore.batting.BatsmenList);
		Assert.Equal(("140/3", "Arjun Desai", "61", "5", "3"), (m.miniScore.batting.team_score, bat.name, bat.runs, bat.fours, bat.sixers));
		BowlerEntity bowl = Assert.Single(m.miniScore.bowling.BowlerList);
		Assert.Equal(("Dev Rana", "4", "1", "22", "2"), (bowl.name, bowl.overs, bowl.maidens, bowl.runs, bowl.wickets));
		ScorecardEntity card = Assert.Single(m.ScorecardList);
		Assert.Equal(("MTS", "159", "8", "20"), (card.bat_team_name, card.score, card.wickets, card.overs));
	}

	[Fact]
	public void ScoreCardMatchTakesIdFromRootAndTheRestFromMatch()
	{
		// match_id comes from the root ("5"), while state, status, venue, teams and scorecard come
		// from the nested match object, so the root's state is not used.
		MatchEntity m = ConverterScript.ParseMatchDataForScoreCard(Json("{'match_id':'5','state':'root','match':{'match_id':'9','state':'complete'," +
			"'status':'MEL won','venue':{'name':'Lions Ground'},'teams':[{'id':'346','short_name':'MEL'}],'scorecard':[{'innings_id':'2','score':'161'}]}}"));
		Assert.Equal(("5", "complete", "MEL won", "Lions Ground"), (m.match_id, m.state, m.status, m.venue.name));
		Assert.Equal("MEL", Assert.Single(m.ScoreTeamList).short_name);
		Assert.Equal(("2", "161"), (Assert.Single(m.ScorecardList).innings_id, m.ScorecardList[0].score));
	}

	[Fact]
	public void TournamentStatsSkipNullEntriesAndKeepOrder()
	{
		// Null entries in mostRuns and mostWickets are dropped, and the rest keep their order.
		// maxFours and maxSixes are single objects read from fullName and value.
		Tournamentstats s = ConverterScript.ParseTournamentstats(Json("{'batting':{'mostRuns':[{'playerName':'Arjun Desai','runs':'131','teamShort':'MEL'},null," +
			"{'playerName':'Marco Viljoen','runs':'122','teamShort':'VLT'}],'maxFours':{'fullName':'Hamid Noor','value':'14'},'maxSixes':{'fullName':'Marco Viljoen','value':'9'}}," +
			"'bowling':{'mostWickets':[null,{'playerName':'Dev Rana','wickets':'6','teamShort':'MEL'}]}}"));
		Assert.Equal(new[] { "Arjun Desai 131 MEL", "Marco Viljoen 122 VLT" }, s.mostRunsList.Select(p => p.name + " " + p.count + " " + p.teamName));
		Assert.Equal(("Hamid Noor", "14", "Marco Viljoen", "9"), (s.maxFours.name, s.maxFours.count, s.maxSixes.name, s.maxSixes.count));
		PlayerStats top = Assert.Single(s.mostWicketsList);
		Assert.Equal(("Dev Rana", "6", "MEL"), (top.name, top.count, top.teamName));
	}

	/// <summary>
	/// Joins the four session fields with "|" so one string compares the whole saved session.
	/// </summary>
	static string Saved()
	{
		LoginManager login = LoginManager.instance;
		return string.Join("|", login.userName, login.userAccessToken, login.userPoints, login.isLogedIn);
	}

	[Fact]
	public void SavedSessionSurvivesReloadAndClearReturnsToGuest()
	{
		// A random temp file becomes the prefs store. Each Reset after a save or clear comes
		// before the asserts, so they see what was read back from that file.
		string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		EngineHost.Reset();
		try
		{
			LoginManager login = LoginManager.instance;
			login.userName = "Ravi Patel";
			login.userAccessToken = "t0k3n";
			login.userPoints = "120";
			login.isLogedIn = 1;
			login.SaveValues();
			EngineHost.Reset();
			Assert.Equal("Ravi Patel|t0k3n|120|1", Saved());
			Assert.False(LoginManager.instance.IsGuestUser);

			LoginManager.instance.ClearValues();
			EngineHost.Reset();
			// Cleared values fall back to the guest defaults, and IsGuestUser then reports a
			// guest.
			Assert.Equal("|IPLguest|0|0", Saved());
			Assert.True(LoginManager.instance.IsGuestUser);
		}
		finally
		{
			// Resets the host and deletes the temp prefs file whether or not the asserts passed.
			EngineHost.Reset();
			File.Delete(prefs);
		}
	}
}
