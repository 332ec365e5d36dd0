using System;
using System.IO;
using Xunit;

/// <summary>The dashboard's data jobs through DashBoardWSHandler: opening, team list, match-centre stats, mini score, news, profile, leaderboard, trivia and games.</summary>
public class DashboardTests
{
	/// <summary>
	/// Presses the settings button and then the named menu entry, with a wait after each so that
	/// the panel and its request can finish.
	/// </summary>
	static AppSession Menu(AppSession app, string button)
	{
		return app.Run("send settingBtn onClick", "wait 1", "send menuPanel/" + button + " onClick", "wait 1");
	}

	/// <summary>
	/// Builds a session whose live match starts at the given number of played overs. The caller
	/// signs in afterwards, so the first dashboard poll already sees this value.
	/// </summary>
	static AppSession WithPlayedOvers(int overs)
	{
		AppSession app = new AppSession();
		lock (app.Server.State)
			app.Server.State.Data["dashboard"]["live_match"]["played_overs"] = overs;
		return app;
	}

	[Fact]
	public void DashboardOpensWithUserNamePointsAndHomeTabs()
	{
		using var app = new AppSession();
		// Points are set before signing in, so the dashboard and the profile both read 150 rather
		// than the value in the data file.
		lock (app.Server.State)
			app.Server.State.UserById("1").Points = 150;
		app.SignIn("9876500001");
		Assert.Contains("leftPanelName: \"Ravi Patel\"\n    leftPanelCoins: \"150 Points\"", app.Screen);
		Assert.Contains("homeTitleText: \"Home\"", app.Screen);
		// The current tab is shown disabled, so HOME is disabled while TEAM can still be clicked.
		Assert.Contains("HomeTab(Clone): button (disabled), \"HOME\"", app.Screen);
		Assert.Contains("HomeTab(Clone): button, \"TEAM\"", app.Screen);

		Menu(app, "ProfileBtn");
		Assert.Contains("profileName: \"Ravi Patel\"\n      profileCoins: \"150 Points\"", app.Screen);
	}

	[Fact]
	public void TeamTabListsPlayersWithRolePhotoAndWishCounts()
	{
		using var app = new AppSession().SignIn("9876500002");
		app.Run("send HomeTab#1 HomePanelSel_Click", "wait 1");
		string screen = app.Screen;
		// Split yields one more piece than there are separators, so 9 pieces mean exactly 8 player
		// rows.
		Assert.Equal(8, screen.Split("PlayerRow(Clone)").Length - 1);
		Assert.Contains("PlayerRow(Clone)\n              nameT: \"Arjun Desai\"\n              playerType: \"Batsman\"\n              WishText: \"5 Wishes\"", screen);
		// A count of 1 or 0 gives the singular "Wish", as the Sam Carter and Jon Pieters rows
		// show, while 5 and 12 give "Wishes".
		Assert.Contains("nameT: \"Sam Carter\"\n              playerType: \"Batting Allrounder\"\n              WishText: \"1 Wish\"", screen);
		Assert.Contains("nameT: \"Jon Pieters\"\n              playerType: \"Bowler\"\n              WishText: \"0 Wish\"", screen);
		// Checks that the row with no wishes shows the heart-off image and is directly followed by
		// Sam Carter's row, so this assertion also pins the row order.
		Assert.Contains("WishText: \"0 Wish\"\n              HrtOff: image 100x100\n              profileImg: texture 120x120\n            PlayerRow(Clone)\n              nameT: \"Sam Carter\"", screen);
		Assert.Contains("wishCountText: \"12 Wishes\"", screen);
	}

	[Fact]
	public void LiveScoreMovesOnEachPoll()
	{
		using var app = new AppSession().SignIn("9876500002");
		Assert.Contains("teamStatusTxt: \"MEL VS DSR, Lions Ground, Rajkot\"", app.Screen);
		Assert.Contains("scoreNotificationTxt: \"Desert Riders won the toss and opted to bowl\"", app.Screen);
		Assert.Contains("winTeamTxt: \"MEL 41\"\n            winTeamOvers: \"(5.0 Overs)\"", app.Screen);

		// After the wait the score has moved on by one over, from 41 at 5.0 overs to 48 at 6.0.
		app.Run("wait 30");
		Assert.Contains("winTeamTxt: \"MEL 48\"\n            winTeamOvers: \"(6.0 Overs)\"", app.Screen);

		Menu(app, "MatchCentreBtn").Run("send mHomePanel/ScoreUpdateBtn onClick", "wait 1");
		// The match centre's score update lists the current batsmen and bowlers, and comingSoon
		// must not appear while overs have been played.
		Assert.Contains("batsman[0]\n              playerName: \"Sam Carter\"\n              runs: \"23\"", app.Screen);
		Assert.Contains("bowler[0]\n              playerName: \"Imran Baig\"\n              runs: \"12\"\n              wickets: \"1\"", app.Screen);
		Assert.DoesNotContain("comingSoon", app.Screen);
	}

	[Fact]
	public void LiveScoreLayoutFollowsTheInningsPlayed()
	{
		// With 25 overs played, the first innings is complete at 20 overs and the chase is 5 overs
		// in. The target is therefore 190 + 1 - 30 = 161, and (20 - 5) * 6 = 90 balls remain.
		using (var app = WithPlayedOvers(25).SignIn("9876500002"))
		{
			Assert.Contains("scoreNotificationTxt: \"Desert Riders need 161 runs in 90 balls\"", app.Screen);
			Assert.Contains("teamATxt: \"MEL 190\"\n            teamAOvers: \"(20.0 Overs)\"\n          teamBTxt: \"DSR 30\"\n            teamBOvers: \"(5.0 Overs)\"", app.Screen);
		}
		using (var app = WithPlayedOvers(0).SignIn("9876500002"))
		{
			// With no overs played, the home score panel is not shown. After the wait, the first
			// over appears as MEL 7.
			Assert.DoesNotContain("updateHomeScore", app.Screen);
			app.Run("wait 30");
			Assert.Contains("winTeamTxt: \"MEL 7\"", app.Screen);
			// The poll moved the match on, so played_overs is set back to 0. The match-centre
			// request then sees no overs played and shows comingSoon.
			lock (app.Server.State)
				app.Server.State.Data["dashboard"]["live_match"]["played_overs"] = 0;
			Menu(app, "MatchCentreBtn").Run("send mHomePanel/ScoreUpdateBtn onClick", "wait 1");
			Assert.Contains("comingSoon: image", app.Screen);
		}
	}

	[Fact]
	public void MatchCentreShowsScoreCardsTeamStatsAndTournamentStats()
	{
		using var app = new AppSession().SignIn("9876500002");
		Menu(app, "MatchCentreBtn").Run("send mHomePanel/ScoreCardBtn onClick", "wait 1");
		string cards = app.Screen;
		Assert.Contains("result: \"Desert Riders won the toss and opted to bowl\"\n              date: \"14 Apr 2017, 20:00\"", cards);
		Assert.Contains("result: \"Melretec Lions won by 4 wickets\"\n              date: \"09 Apr 2017, 20:00\"\n              place: \"Port Town\"\n" +
			"              team1Score: \"160\"\n              team1overs: \"20.0\"\n              team1wickets: \"7\"\n              team2Score: \"161\"", cards);
		// Played matches are listed newest first, so the 09 Apr result comes before the 23-run
		// win.
		Assert.True(cards.IndexOf("won by 4 wickets") < cards.IndexOf("won by 23 runs"));

		// Each nav button swaps in its own stats panel, which is checked after a wait for its
		// request.
		app.Run("send mcNavPanel/GLStatsBtn onClick", "wait 1");
		Assert.Contains("totalRuns: \"343\"\n              sixer: \"14\"\n              fours: \"26\"\n              fifties: \"3\"\n              hundreds: \"0\"", app.Screen);
		Assert.Contains("playerTabHandler\n              wickets: \"6\"", app.Screen);

		app.Run("send mcNavPanel/TLStatsBtn onClick", "wait 1");
		Assert.Contains("orangeCapHandler\n              player[0]\n                name: \"Arjun Desai\"\n                value: \"131\"\n                team: \"MEL\"", app.Screen);
		Assert.Contains("purpleCapHandler\n              player[0]\n                name: \"Dev Rana\"", app.Screen);
		Assert.Contains("pNameMostSixes: \"Marco Viljoen\"\n              pCountMostSixes: \"9\"\n              pNameMostFours: \"Hamid Noor\"", app.Screen);
		// The home summary lines join name and count with two spaces, and cap holders also get
		// their team code in brackets.
		Assert.Contains("most6: \"Marco Viljoen  9\"\n            most4: \"Hamid Noor  14\"\n            orangeCap1: \"Arjun Desai (MEL)  131\"", app.Screen);
		Assert.Contains("purpleCap5: \"Sunil Rao (HLH)  3\"", app.Screen);
	}

	[Fact]
	public void NewsRowsShowTruncatedHeadlinesAndOpenTheirArticle()
	{
		// A guest session is used here because the news list is shown without signing in.
		using var app = AppSession.Guest();
		Menu(app, "NewsBtn").Run("wait 1");
		// Headlines are cut short and end in "..", and each row loads a 300x200 image.
		Assert.Contains("NewsRow(Clone)\n              headlineTxt: \"Lions hold their nerve..\"\n              img: texture 300x200", app.Screen);
		Assert.Contains("headlineTxt: \"Desert Riders come..\"", app.Screen);
		app.Run("send NewsRow#1 OnClickItemNews");
		// Opening a link is recorded in app.Output as an OpenURL line, not on the screen.
		Assert.Contains("OpenURL: http://news.teamapp.example/lions-beat-strikers", app.Output.ToString());
	}

	[Fact]
	public void ProfileEditIsSavedAndKeptByTheServer()
	{
		using var app = new AppSession().SignIn("9876500002");
		Menu(app, "ProfileBtn").Run("send profileEditBtn onClick",
			"send userProfile_IF_UserName UserProfile_UserName_OnValueChanged Asha M. Mehta",
			"send userProfile_IF_EmailId UserProfile_EmailID_OnValueChanged asha@mail.example", "send profileSaveBtn onClick", "wait 1");
		// After the save and the wait, the app is back on Home and shows the new name.
		Assert.Contains("homeTitleText: \"Home\"", app.Screen);
		Assert.Contains("leftPanelName: \"Asha M. Mehta\"", app.Screen);
		// The server kept the new email for user 2, and the app stored it in the player-prefs file
		// named by PLAYERPREFS_FILE.
		Assert.Equal("asha@mail.example", app.Server.State.UserById("2").EmailId);
		Assert.Contains("\"userEmail\":\"asha@mail.example\"", File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")));

		// The leaderboard is fetched from the server, so the new name appearing there shows the
		// edit was kept on the server side.
		Menu(app, "LeaderBoardBtn");
		Assert.Contains("userName: \"Asha M. Mehta\"", app.Screen);
	}

	[Fact]
	public void ProfileSaveChecksTheFieldsAndShowsRefusals()
	{
		using var app = new AppSession().SignIn("9876500002");
		// There is no wait step here, yet the refusal for an empty user name is on screen at once.
		Menu(app, "ProfileBtn").Run("send profileEditBtn onClick", "send userProfile_IF_UserName UserProfile_UserName_OnValueChanged", "send profileSaveBtn onClick");
		Assert.Contains("messageText: \"Please Enter Your UserName\"", app.Screen);

		// Each retry closes the popup and reopens the editor. An email without "@" is refused as
		// invalid.
		app.Run("send messagePopup/OkBtn onClick", "send profileEditBtn onClick", "send userProfile_IF_UserName UserProfile_UserName_OnValueChanged Asha R. Mehta",
			"send userProfile_IF_EmailId UserProfile_EmailID_OnValueChanged asha.mail.example", "send profileSaveBtn onClick", "wait 1");
		Assert.Contains("messageText: \"Please Enter Valid EmailId !!!\"", app.Screen);

		app.Run("send messagePopup/OkBtn onClick", "send profileEditBtn onClick", "send userProfile_IF_UserName UserProfile_UserName_OnValueChanged Asha Mehta",
			"send userProfile_IF_EmailId UserProfile_EmailID_OnValueChanged tom@mail.example", "send profileSaveBtn onClick", "wait 1");
		Assert.Contains("messageText: \"This email id is already registered with another account.\"", app.Screen);

		// A guest cannot open the profile at all and is asked to sign up instead.
		using var guest = AppSession.Guest();
		Menu(guest, "ProfileBtn");
		Assert.Contains("messageText: \"Please sign up to use this feature.\"", guest.Screen);
	}

	[Fact]
	public void LeaderboardRanksUsersByPointsAndMarksTheSignedInUser()
	{
		using var app = new AppSession().SignIn("9876500002");
		Menu(app, "LeaderBoardBtn");
		// Rows are ranked by the shown value, highest first, and the signed-in user's row (Asha)
		// carries the tabBg image.
		Assert.Contains("LeaderRow(Clone)\n          userRank: \"1\"\n          userName: \"Ravi Patel\"\n          userPercentage: \"120\"\n        LeaderRow(Clone)\n" +
			"          userRank: \"2\"\n          userName: \"Asha Mehta\"\n          userPercentage: \"85\"\n          tabBg: image", app.Screen);
		// top[2] is the third of the top entries shown above the list.
		Assert.Contains("top[2]\n        userName: \"Tom Hill\"\n        userPercentage: \"40\"", app.Screen);
	}

	[Fact]
	public void TriviaRankingListsTheWeeksRankingRows()
	{
		using var app = new AppSession().SignIn("9876500002");
		app.Run("send settingBtn onClick", "wait 1", "send menuPanel/TriviaBtn onClick", "wait 1");
		// Ravi and Asha both have 90, and they keep ranks 1 and 2 in that order.
		Assert.Contains("RankRow(Clone)\n          userRank: \"1\"\n          userName: \"Ravi Patel\"\n          userPercentage: \"90\"\n          tabBg: image 100x100\n" +
			"        RankRow(Clone)\n          userRank: \"2\"\n          userName: \"Asha Mehta\"\n          userPercentage: \"90\"\n        RankRow(Clone)\n" +
			"          userRank: \"3\"\n          userName: \"Tom Hill\"", app.Screen);
	}

	[Fact]
	public void GamesListShowsTabsAndOpensTheStoreLink()
	{
		using var app = AppSession.Guest();
		Menu(app, "GamesBtn").Run("wait 1");
		// The game icon is a 256x256 texture drawn at 100x100.
		Assert.Contains("GameTab(Clone)\n            img: texture 256x256 100x100\n            text: \"Play Cricket Blitz\"", app.Screen);
		Assert.Contains("text: \"Play Lions Runner\"", app.Screen);
		app.Run("send GameTab#2 OnClick");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.lionsrunner", app.Output.ToString());
	}

	[Fact]
	public void PredictaPanelShowsTheMatchCountOfTheDay()
	{
		using var app = new AppSession().SignIn("9876500002");
		Menu(app, "PredictaBtn").Run("wait 1");
		// The message text comes from the server's reply.
		Assert.Contains("serverMsg: \"There are 2 matches today.\"", app.Screen);
	}

	[Fact]
	public void FailedRequestShowsTheInternetMessageAndKeepsTheRows()
	{
		using var app = new AppSession().SignIn("9876500002");
		Menu(app, "LeaderBoardBtn");
		app.Server.Dispose();
		// The leaderboard is opened again after Escape, which sends a request the stopped server
		// cannot answer.
		Menu(app.Run("key Escape", "wait 1"), "LeaderBoardBtn");
		Assert.Contains("messageText: \"Slow or No Internet Connection.\"", app.Screen);
		// The rows from the first load stay on screen after the failed refresh.
		Assert.Contains("userName: \"Asha Mehta\"\n          userPercentage: \"85\"\n          tabBg: image", app.Screen);
	}
}
