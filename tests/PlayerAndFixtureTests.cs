/*
 * Runs guest sessions through the fixtures, points-tally and team screens and checks text built
 * from server data. The checks cover fixture rows with results, one points row per team in
 * standings order, wish counts that rise only once per player, player detail stats, and player
 * cards. One test disposes app.Server mid-session so later requests fail, then checks the
 * no-internet message and that counts stay unchanged. Another quits and restarts the shell to show
 * that a player-card wish is still there after the restart. Count here escapes its text, so it can
 * search for strings that contain regex characters.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Fixtures, points tally, wishes, player details and player cards.</summary>
public class PlayerAndFixtureTests
{
	/// <summary>
	/// This is the message-popup line shown when a request fails.
	/// </summary>
	const string NoInternet = "messageText: \"Slow or No Internet Connection.\"";

	static int Count(string screen, string text)
	{
		// Regex.Escape makes characters such as "(" or "." in text match literally.
		return Regex.Matches(screen, Regex.Escape(text)).Count;
	}

	[Fact]
	public void FixturesListEveryMatchWithResults()
	{
		using var app = AppSession.Guest().Run("send ScheduleBtn onClick", "wait 1");
		// A played match shows its result, venue, date and both scores with overs.
		Assert.Contains("resultT: \"Desert Riders won by 6 wickets\"\n            placeT: \"Harbour Oval, Port Town\"\n" +
			"            dateT: \"06 Apr 2017, 20:00\"\n            scoreT1: \"HBK  145/9 (20.0)\"\n            scoreT2: \"DSR  146/4 (18.3)\"\n" +
			"            teamIcon1: sprite HBK\n            teamIcon2: sprite DSR", app.Screen);
		// An upcoming match has no resultT, and its score fields hold only the team short names.
		Assert.Contains("FixtureRow(Clone)\n            placeT: \"Metro Bowl, Capital\"\n            dateT: \"16 Apr 2017, 20:00\"\n" +
			"            scoreT1: \"MTS\"\n            scoreT2: \"HLH\"", app.Screen);
	}

	[Fact]
	public void PointsTallyShowsOneRowPerTeamWithItsFlag()
	{
		using var app = AppSession.Guest().Run("send MatchCentreBtn onClick", "send mHomePanel/PointsTallyBtn onClick", "wait 1");
		string screen = app.Screen;
		// There are eight PointsRow entries, one per team.
		Assert.Equal(8, Count(screen, "PointsRow"));
		// The flags pin the row order as VLT, DSR, MEL, CCH, HLH, RVR, HBK, MTS, and the pattern
		// also checks the net run rate and points of some rows. The "(.|\n)*" parts let the match
		// span lines.
		Assert.Matches("netRR: \"\\+1.615\"\\n.*pts: \"4\"\\n.*img: image VLT(.|\\n)*image DSR(.|\\n)*netRR: \"\\+0.672\"\\n.*pts: \"4\"\\n.*image MEL" +
			"(.|\\n)*image CCH(.|\\n)*image HLH(.|\\n)*lost: \"2\"\\n.*netRR: \"-0.277\"\\n.*pts: \"0\"\\n.*image RVR(.|\\n)*image HBK(.|\\n)*image MTS", screen);
	}

	[Fact]
	public void WishesArePostedOnceAndCounted()
	{
		using var app = AppSession.Guest().Run("send TeamBtn onClick", "wait 1");
		Assert.Contains("nameT: \"Kiran Joshi\"\n              playerType: \"WK-Batsman\"\n              WishText: \"0 Wish\"", app.Screen);
		// Wishing PlayerRow#1 twice leaves one wish with the heart on, so the second tap neither
		// adds nor removes a wish. PlayerRow#4 is wished once.
		app.Run("send PlayerRow#1 HrtBtn_Click", "send PlayerRow#4 HrtBtn_Click", "wait 1", "send PlayerRow#1 HrtBtn_Click", "wait 1");
		Assert.Contains("WishText: \"1 Wish\"\n              HrtOn", app.Screen);
		Assert.Contains("nameT: \"Liam Brooks\"\n              playerType: \"Bowling Allrounder\"\n              WishText: \"1 Wish\"\n              HrtOn", app.Screen);
		app.Run("send TeamRow PlayerBtn_Click", "wait 1", "send TeamRow PlayerBtn_Click", "wait 1");
		Assert.Contains("TeamRow\n            wishCountText: \"13 Wishes\"", app.Screen);
		// Wishing from the detail page turns its heart image active and shows 6.
		app.Run("send PlayerRow#0 PlayerBtn_Click", "wait 1", "send homePanel_playerDetails HrtBtn_Click", "wait 1");
		Assert.Contains("img: image active 100x100\n        wishCountText: \"6 Wishes\"", app.Screen);
		// Back on the list, another heart tap on the same row still shows 6 with HrtOn.
		app.Run("send backBtn onClick", "wait 1", "send PlayerRow#0 HrtBtn_Click", "wait 1");
		Assert.Contains("nameT: \"Arjun Desai\"\n              playerType: \"Batsman\"\n              WishText: \"6 Wishes\"\n              HrtOn", app.Screen);
	}

	[Fact]
	public void PlayerDetailShowsStatsAndBackRestoresTeam()
	{
		// Opening PlayerRow#2 switches the title to Player Info and shows batting and bowling
		// stats in fixed slots.
		using var app = AppSession.Guest().Run("send TeamBtn onClick", "wait 1", "send PlayerRow#2 PlayerBtn_Click", "wait 1");
		Assert.Contains("homeTitleText: \"Player Info\"", app.Screen);
		Assert.Contains("pic: texture 640x320 640x320\n        playerFirstName: \"Sam\"\n        playerLastName: \"Carter\"\n" +
			"        playerSkillType: \"Left-hand bat\"\n        BatStats[0]: \"55\"\n        BatStats[1]: \"1210\"\n        BatStats[2]: \"88\"\n" +
			"        BatStats[3]: \"27.5\"\n        BatStats[4]: \"143.71\"\n        BatStats[5]: \"7\"\n        BallStats[0]: \"55\"\n" +
			"        BallStats[1]: \"24\"\n        BallStats[2]: \"3/21\"\n        BallStats[3]: \"8.24\"\n        BallStats[4]: \"90\"\n" +
			"        BallStats[5]: \"0\"\n        img: image inactive 100x100\n        wishCountText: \"1 Wish\"", app.Screen);
		// The team scroll list is hidden while details are shown, and back restores it.
		Assert.DoesNotContain("scrollList", app.Screen);

		app.Run("send backBtn onClick", "wait 1");
		Assert.Contains("homeTitleText: \"Team\"", app.Screen);
		Assert.Contains("scrollList", app.Screen);
		Assert.DoesNotContain("playerDetails", app.Screen);

		// A player can be addressed by quoted name. Here the picture loads as 64x64, not the
		// 640x320 of the earlier player.
		app.Run("send \"Jon Pieters\" PlayerBtn_Click", "wait 1");
		Assert.Contains("pic: texture 64x64 64x64\n        playerFirstName: \"Jon\"\n        playerLastName: \"Pieters\"\n" +
			"        playerSkillType: \"Right-arm fast-medium\"", app.Screen);
	}

	[Fact]
	public void FailedDetailFetchAndWishShowNoInternet()
	{
		using var app = AppSession.Guest().Run("send TeamBtn onClick", "wait 1");
		// Disposing the server makes every later request fail.
		app.Server.Dispose();
		// The detail page does not open.
		app.Run("send PlayerRow#3 PlayerBtn_Click", "wait 1");
		Assert.Contains(NoInternet, app.Screen);
		Assert.DoesNotContain("playerDetails", app.Screen);
		// A wish tap leaves the count at 2 with the heart off.
		app.Run("send OkBtn onClick", "send PlayerRow#3 HrtBtn_Click", "wait 1");
		Assert.Contains(NoInternet, app.Screen);
		Assert.Contains("WishText: \"2 Wishes\"\n              HrtOff", app.Screen);

		// A fresh session started with the server already gone reaches the team tab once the error
		// popup is dismissed, with a team wish count of zero.
		using var offline = new AppSession();
		offline.Server.Dispose();
		offline.Run("send registerPanel/SkipBtn onClick", "wait 2", "send OkBtn onClick", "send HomeTab#1 HomePanelSel_Click", "wait 1");
		Assert.Contains("TeamRow\n            wishCountText: \"0 Wish\"", offline.Screen);
	}

	[Fact]
	public void PlayerCardKeepsOneLocalWishAndShowsThePlayer()
	{
		using var app = AppSession.Guest().Run("send TeamBtn onClick", "wait 1");
		Assert.Contains("Omar Rahimi\n            nameT: \"Omar Rahimi\"\n            ageT: \"Age  :  20\"\n            srT: \"Econ  :  6.39\"\n" +
			"            flagSprite: sprite Afghanistan\n            profileImg: texture 120x120\n            heartSprite: image 100x100\n" +
			"            wishes: \"0\"", app.Screen);
		// Two WishPlayer calls on one card leave a single wish, and wishing a second player makes
		// the team tab count two.
		app.Run("send \"Omar Rahimi\" WishPlayer", "send \"Omar Rahimi\" WishPlayer", "send \"Dev Rana\" WishPlayer", "wait 0.1");
		Assert.Contains("heartSprite: image redHeart 100x100\n            wishes: \"1\"", app.Screen);
		Assert.Contains("WishTeamTabHandler\n          wishCountText: \"2 wishes\"", app.Screen);
		// The shell quits and the session restarts; the heart and both counts are still shown, so
		// the wishes survive the restart.
		app.Shell.Run(new StringReader("quit"));
		app.Restart().Run("send registerPanel/SkipBtn onClick", "wait 2", "send TeamBtn onClick", "wait 1");
		Assert.Contains("heartSprite: image redHeart 100x100\n            wishes: \"1\"", app.Screen);
		Assert.Contains("WishTeamTabHandler\n          wishCountText: \"2 wishes\"", app.Screen);
		// ViewPlayerDetails opens PlayerSelection with that player's name and picture.
		app.Run("send \"Omar Rahimi\" ViewPlayerDetails \"Omar Rahimi/photo\"");
		Assert.Contains("PlayerSelection\n    playerName: \"Omar Rahimi\"\n    playerPic: texture 64x64", app.Screen);
	}
}
