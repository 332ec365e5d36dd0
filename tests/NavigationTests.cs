/*
 * Drives app sessions through scripted commands and checks two things: the rendered screen text,
 * and the output log. The areas covered are match-centre tabs and their web views, social feeds,
 * settings pages, shop and ticket links, the sliding menu, the back and Escape handling, sharing,
 * home widgets, fixture filters, trivia tabs, tween samples and player search. Each test holds its
 * session in a using declaration, then alternates Run calls with asserts. app.Screen reflects the
 * state after the last command, while app.Output keeps growing over the whole session. Menu, Count
 * and CameraX are helpers shared by the tests, and Back is the command for the Android back-button
 * handler.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Navigation, web views, outside links and the remaining widgets: match-centre navigation, social feeds, settings, shop and tickets, menu, back button, sharing.</summary>
public class NavigationTests
{
	/// <summary>
	/// The settings and back-button tests send this command to step one screen up.
	/// </summary>
	const string Back = "send AndroidBackBtnHandler OnBackBtn_Click";

	/// <summary>
	/// Opens the side menu, waits 0.3 s for the slide, clicks the named menuPanel child and waits
	/// again. It returns the same session so calls can chain. The MenuSlides test shows why 0.3 s
	/// is enough: the camera reaches x = -6 only after 0.1 + 0.2 s.
	/// </summary>
	static AppSession Menu(AppSession app, string button)
	{
		return app.Run("send settingBtn onClick", "wait 0.3", "send menuPanel/" + button + " onClick", "wait 0.3");
	}

	/// <summary>
	/// Counts non-overlapping matches by splitting: "a-b-c" split on "-" gives three pieces, so the
	/// count is two. A text with no match gives one piece and a count of zero.
	/// </summary>
	static int Count(string text, string part)
	{
		return text.Split(part).Length - 1;
	}

	/// <summary>
	/// Reads x from the first "camera at (x," on screen, allowing a minus sign and decimals. It
	/// parses with the invariant culture so "." is the decimal point in every locale. With no
	/// camera line the group is empty, float.Parse throws and the test fails.
	/// </summary>
	static float CameraX(AppSession app)
	{
		return float.Parse(Regex.Match(app.Screen, @"camera at \((-?[\d.]+),").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void MatchCentreTabsShowOnePanelWithItsTabAndWebView()
	{
		// The match centre opens on its home panel with no web view; a widget appears only once a
		// sub-tab is chosen.
		using var app = AppSession.Guest().Run("send homeContentPanel/MatchCentreBtn onClick");
		Assert.Contains("homeMatchCentrePanel\n        mHomePanel\n          ScoreUpdateBtn: button", app.Screen);
		Assert.DoesNotContain("web view:", app.Screen);

		// The score-card tab replaces mHomePanel with scoreCardPanel, adds a back button and loads
		// the recent-matches widget with the /gl/ segment.
		app.Run("send mHomePanel/ScoreCardBtn onClick", "wait 1");
		// The highlight child appears under ScoreCardBtn alone, which marks it as the selected
		// tab.
		Assert.Contains("mcNavPanel\n          ScoreUpdateBtn: button\n          PointsTallyBtn: button\n          ScoreCardBtn: button\n" +
			"            highlight: image 100x100\n          GLStatsBtn: button\n          TLStatsBtn: button\n        scoreCardPanel\n", app.Screen);
		Assert.DoesNotContain("mHomePanel", app.Screen);
		Assert.Contains("backBtn: button", app.Screen);
		Assert.EndsWith("web view: https://widget.cricketapi.com/widget_v2/recent_matches/gl/?season_key=iplt20_2017&key=YOUR_CRICKETAPI_KEY&theme_css=gl_theme\n", app.Screen);
		// Output is cumulative, so this counts every interstitial request so far: one, after the
		// first sub-tab opened.
		Assert.Equal(1, Count(app.Output.ToString(), "Ad: interstitial requested"));

		// Points tally moves the highlight and has no web view, so the score-card widget must have
		// been removed.
		app.Run("send mcNavPanel/PointsTallyBtn onClick", "wait 1");
		Assert.Contains("PointsTallyBtn: button\n            highlight: image 100x100\n          ScoreCardBtn: button\n          GLStatsBtn", app.Screen);
		Assert.DoesNotContain("scoreCardPanel", app.Screen);
		Assert.DoesNotContain("web view:", app.Screen);

		app.Run("send mcNavPanel/TLStatsBtn onClick", "wait 1");
		Assert.Contains("TLStatsBtn: button\n            highlight: image 100x100\n        tStats\n", app.Screen);
		Assert.Contains("web view: https://widget.cricketapi.com/widget_v2/series/iplt20_2017/stats/", app.Screen);
		// The count goes from 1 to 2 over both the points-tally and stats switches, so those two
		// switches add only one request together.
		Assert.Equal(2, Count(app.Output.ToString(), "Ad: interstitial requested"));

		// MoreDetailsBtn from home lands on the score-update tab, whose widget URL lacks the /gl/
		// segment. Going home again removes the web view.
		app.Run("send HomeTab#0 HomePanelSel_Click", "send MoreDetailsBtn onClick", "wait 0.1");
		Assert.Contains("ScoreUpdateBtn: button\n            highlight: image 100x100\n          PointsTallyBtn", app.Screen);
		Assert.Contains("web view: https://widget.cricketapi.com/widget_v2/recent_matches/?season_key", app.Screen);
		app.Run("send HomeTab#0 HomePanelSel_Click");
		Assert.DoesNotContain("web view:", app.Screen);
	}

	[Fact]
	public void SocialFeedsLoadTwitterThenFacebookAndHideOnLeaving()
	{
		// HomeTab#4 opens the social feed with Twitter selected: its button is disabled and
		// carries the highlighter.
		using var app = AppSession.Guest().Run("send HomeTab#4 HomePanelSel_Click");
		Assert.Contains("homeTitleText: \"Social\"", app.Screen);
		Assert.Contains("twitterBtn: button (disabled)\n            highlighter: image 100x100\n          facebookBtn: button\n", app.Screen);
		Assert.EndsWith("web view: http://feeds.example/news/twitter\n", app.Screen);
		// Switching feeds swaps which button is disabled and which URL the single web view shows.
		app.Run("send facebookBtn onClick");
		Assert.EndsWith("web view: https://www.facebook.com/ExampleTeamPage/\n", app.Screen);
		Assert.Contains("twitterBtn: button\n            highlighter: image 100x100\n          facebookBtn: button (disabled)\n", app.Screen);
		// Opening the menu hides the web view while a feed is selected.
		app.Run("send twitterBtn onClick", "send facebookBtn onClick", "send settingBtn onClick", "wait 0.3");
		Assert.DoesNotContain("web view:", app.Screen);
		// After the menu closes, the Twitter feed is back, even though Facebook was the last feed
		// clicked.
		app.Run("send blocker onClick", "wait 0.3");
		Assert.Contains("twitterBtn: button (disabled)", app.Screen);
		Assert.EndsWith("web view: http://feeds.example/news/twitter\n", app.Screen);
		// The content pop-up's back button hides the web view, and going home afterwards does not
		// bring it back.
		app.Run("send contentPopUp/BackBtn onClick");
		Assert.DoesNotContain("web view:", app.Screen);
		app.Run("send HomeTab#0 HomePanelSel_Click");
		Assert.DoesNotContain("web view:", app.Screen);
	}

	[Fact]
	public void SettingsPagesShowAloneAndBackReturnsToTheList()
	{
		// Menu's SettingBtn shows the settings list, whose first entry is FAQs.
		using var app = Menu(AppSession.Guest(), "SettingBtn");
		Assert.Contains("settingPanel\n      settingPanelContainer\n        FAQs: button\n", app.Screen);
		// Maps each settingPanelContainer button to text that only its page shows. The same values
		// are used to prove exactly one page is on screen.
		var pages = new Dictionary<string, string> { ["FAQs"] = "faqsPanel\n        title: \"FAQs\"",
			["PrivacyPolicy"] = "privacyPolicyPanel\n        title: \"Privacy Policy\"",
			["TermsNConditions"] = "termsNConditionsPanel\n        title: \"Terms & Conditions\"",
			["ContactUs"] = "contactUsPanel\n        title: \"Contact Us\"", ["AboutUs"] = "aboutUsPanel\n        aboutUsText: \"<b>About Us</b>" };
		foreach (var page in pages)
		{
			app.Run("send settingPanelContainer/" + page.Key + " onClick");
			Assert.Contains("settingPanel\n      " + page.Value, app.Screen);
			// Assert.Single over every page text fails if any other page stayed open.
			Assert.Single(pages.Values, shown => app.Screen.Contains(shown));
			Assert.DoesNotContain("settingPanelContainer", app.Screen);
			// Back from a page returns to the list, not to home, and removes the page's text.
			app.Run(Back);
			Assert.Contains("settingPanel\n      settingPanelContainer\n", app.Screen);
			Assert.DoesNotContain(page.Value, app.Screen);
		}
		// A second Back from the list leaves settings and lands on Home.
		app.Run(Back);
		Assert.Contains("homeTitleText: \"Home\"", app.Screen);
		Assert.DoesNotContain("settingPanel", app.Screen);
	}

	[Fact]
	public void ShopAndTicketPanelsAndOutsideLinks()
	{
		// ShopBtn opens the shop title.
		using var app = AppSession.Guest().Run("send homeContentPanel/ShopBtn onClick");
		Assert.Contains("homeTitleText: \"GL Shop\"", app.Screen);
		// No labelled button is in its disabled (selected) state, so no home tab reads as selected
		// while the shop is open.
		Assert.DoesNotContain("(disabled), \"", app.Screen);
		Menu(app, "TicketBtn");
		Assert.Contains("homeTitleText: \"Tickets\"", app.Screen);
		Assert.Contains("HomeTab(Clone): button (disabled), \"SOCIAL\"", app.Screen);

		// Each of these buttons only logs an OpenURL line, and the lines appear in Output in click
		// order.
		Menu(app, "HomeBtn").Run("send YoutubeBtn onClick", "send InstagramBtn onClick", "send WebsiteBtn onClick",
			"send homeContentPanel/TicketBtn onClick", "send homeContentPanel/PredictaBtn onClick");
		Assert.Contains("OpenURL: https://www.youtube.com/channel/UCexampleteamchannel\nOpenURL: https://www.instagram.com/exampleteam/\n" +
			"OpenURL: http://www.exampleteam.example/\nOpenURL: http://tickets.exampleteam.example/tickets\n" +
			"OpenURL: http://predict.exampleteam.example/s/example\n", app.Output.ToString());
	}

	[Fact]
	public void MenuSlidesTheCameraBlocksInputAndEachButtonClosesIt()
	{
		// The camera starts at the origin.
		using var app = AppSession.Guest();
		Assert.Contains("Main Camera: camera at (0, 0, 0)", app.Screen);
		// 0.1 s into the 0.3 s slide, the camera is strictly between 0 and -6, and a blocker
		// button already covers the screen to catch taps.
		app.Run("send settingBtn onClick", "wait 0.1");
		Assert.InRange(CameraX(app), -5.9f, -0.1f);
		Assert.Contains("blocker: image 100x100, button", app.Screen);
		app.Run("wait 0.2");
		Assert.Contains("Main Camera: camera at (-6, 0, 0)", app.Screen);

		// A menu item opens its panel at once. The interstitial request is logged only after the
		// camera slides back, between 0.1 and 0.3 s later.
		app.Run("send menuPanel/LeaderBoardBtn onClick");
		Assert.Contains("leaderBoardPanel", app.Screen);
		Assert.DoesNotContain("Ad: interstitial", app.Output.ToString());
		app.Run("wait 0.1");
		Assert.InRange(CameraX(app), -5.9f, -0.1f);
		Assert.DoesNotContain("Ad: interstitial", app.Output.ToString());
		app.Run("wait 0.2");
		Assert.Contains("Ad: interstitial requested", app.Output.ToString());
		Assert.Contains("Main Camera: camera at (0, 0, 0)", app.Screen);
		Assert.DoesNotContain("menuPanel", app.Screen);

		// Tapping the blocker closes the menu and returns the camera to the origin without opening
		// anything.
		app.Run("send settingBtn onClick", "wait 0.3", "send blocker onClick", "wait 0.3");
		Assert.DoesNotContain("menuPanel", app.Screen);
		Assert.Contains("Main Camera: camera at (0, 0, 0)", app.Screen);
	}

	[Fact]
	public void BackButtonTakesEachScreenToItsParent()
	{
		// Back from the stats sub-tab returns to the match-centre home panel, not to the app's
		// home.
		using var app = AppSession.Guest().Run("send homeContentPanel/MatchCentreBtn onClick", "send mHomePanel/GLStatsBtn onClick", "wait 1", Back);
		Assert.Contains("homeMatchCentrePanel\n        mHomePanel\n", app.Screen);
		Assert.Contains("settingBtn: button", app.Screen);

		// Back from the trivia rules returns to the trivia content panel.
		app.Run("send HomeTab#0 HomePanelSel_Click", "send homeContentPanel/GullyCricketBtn onClick", "send RulesBtn onClick", Back);
		Assert.Contains("triviaContentPanel", app.Screen);
		Assert.DoesNotContain("triviaRulesPanel", app.Screen);

		// A Back sent right after choosing the leaderboard leaves it open. After a one-second
		// wait, the same Back closes it and shows home.
		app.Run("send settingBtn onClick", "wait 0.3", "send menuPanel/LeaderBoardBtn onClick", Back);
		Assert.Contains("leaderBoardPanel", app.Screen);
		app.Run("wait 1", Back);
		Assert.DoesNotContain("leaderBoardPanel", app.Screen);
		Assert.Contains("homeContentPanel", app.Screen);
		// Back on home ends the shell, which the Done flag records.
		Assert.False(app.Shell.Done);
		app.Run(Back);
		Assert.True(app.Shell.Done);
	}

	[Fact]
	public void EscapeOpensTheExitPromptOnHomeAndGoesHomeElsewhere()
	{
		// Escape on home opens the exit prompt with Yes and No.
		using var app = AppSession.Guest().Run("key Escape");
		Assert.Contains("exitPanel\n      YesBtn: button\n      NoBtn: button", app.Screen);
		// After No, Escape from the shop goes straight home with no prompt.
		app.Run("send NoBtn onClick", "send homeContentPanel/ShopBtn onClick", "key Escape");
		Assert.Contains("homeTitleText: \"Home\"", app.Screen);
		Assert.DoesNotContain("exitPanel", app.Screen);
		// With the menu open, Escape does not show the exit prompt.
		app.Run("send settingBtn onClick", "wait 0.3", "key Escape");
		Assert.DoesNotContain("exitPanel", app.Screen);
		// Once the menu is closed, Escape on home prompts again, and Yes ends the shell.
		app.Run("send blocker onClick", "wait 0.3", "key Escape", "send YesBtn onClick");
		Assert.True(app.Shell.Done);
	}

	[Fact]
	public void ShareHandsTheAppNameAndStoreLinkToTheShareSheet()
	{
		// The share command writes one Share line holding the app name and store link.
		using var app = Menu(AppSession.Guest(), "ShareApp");
		Assert.Contains("Share: Home Eleven https://play.google.com/store/apps/details?id=com.example.teamapp", app.Output.ToString());
	}

	[Fact]
	public void HomeWidgetsCrossfadeTheBannerAndSizeTheHighlighter()
	{
		// At the start, contestImg1 is shown with no alpha suffix, which means full opacity.
		using var app = AppSession.Guest();
		Assert.Contains("banner: image contestImg1 100x100\n", app.Screen);
		app.Run("wait 3");
		// The pattern "alpha 0(\.\d+)?" matches an alpha written as 0 or 0.x, so it shows that at
		// 3 s the first image is fading.
		Assert.Matches("banner: image contestImg1 100x100 alpha 0(\\.\\d+)?\n", app.Screen);
		app.Run("wait 1.5");
		// At 4.5 s the second image is fading in, and at 6 s it is fully shown with no alpha
		// suffix.
		Assert.Matches("banner: image contestImg2 100x100 alpha 0(\\.\\d+)?\n", app.Screen);
		app.Run("wait 1.5");
		Assert.Contains("banner: image contestImg2 100x100\n", app.Screen);

		app.Run("send HomeTab#3 HomePanelSel_Click");
		// The highlighter under FIXTURES is 240 wide, instead of the 100 used under other tabs.
		Assert.Contains("\"FIXTURES\"\n          highlighter: image 240x100\n", app.Screen);
		app.Run("send HomeTab#2 HomePanelSel_Click", "send mHomePanel/PointsTallyBtn onClick", "wait 1");
		// Points-tally rows carry a 64x64 team logo texture.
		Assert.Contains("ShowPointsTally\n            teamLogo: texture 64x64", app.Screen);
	}

	[Fact]
	public void FixtureFiltersPopUpListsTeamsAndVenuesAndTheScrollSwitches()
	{
		// Tapping FilterBtn opens the popup and puts UIManager's ray state into Momentary.
		using var app = AppSession.Guest().Run("send homeContentPanel/ScheduleBtn onClick", "wait 1", "send FilterBtn OnInput TAP");
		Assert.Equal(UIManager.RAY_ACTIVE_STATE.Momentary, UIManager.instance.RayActive);
		// Team tabs with sprites come first, and the third tab is the first venue text.
		Assert.Contains("popupContainer\n            FilterTab(Clone)\n              sprite: sprite MEL\n            FilterTab(Clone)\n" +
			"              sprite: sprite MTS\n            FilterTab(Clone)\n              text: \"Lions Ground\"\n", app.Screen);
		// Sixteen filter tabs are built.
		Assert.Equal(16, Count(app.Screen, "FilterTab(Clone)"));
		Assert.Contains("img: image toggleActive", app.Screen);
		Transform tabs = Object.FindObjectOfType<FilterTabContainer>().transform;
		// The third tab's world y is -3, checked to three decimal places.
		Assert.Equal(-3f, tabs.GetChild(2).position.y, 3);

		// Closing, going home and reopening must not duplicate tabs: the count stays 16.
		app.Run("send FilterBtn OnInput TAP", "send HomeTab#0 HomePanelSel_Click", "send homeContentPanel/ScheduleBtn onClick", "wait 1", "send FilterBtn OnInput TAP");
		Assert.Equal(16, Count(app.Screen, "FilterTab(Clone)"));
		app.Run("send FilterBtn OnInput TAP");
		// A second tap closes the popup and turns the toggle image back to inactive.
		Assert.DoesNotContain("popupContainer", app.Screen);
		Assert.Contains("img: image toggleInActive", app.Screen);

		// PLAYER_SCROLL removes every fixture row, and FIXTURES_SCROLL brings back 12.
		app.Run("send ScrollController Show PLAYER_SCROLL");
		Assert.DoesNotContain("FixtureRow", app.Screen);
		app.Run("send ScrollController Show FIXTURES_SCROLL");
		Assert.Equal(12, Count(app.Screen, "FixtureRow"));
	}

	[Fact]
	public void TriviaHomeKeepsOneTabSelectedAndOpensRulesTriviaAndProgress()
	{
		// Clicking Tab[1] disables it and moves the highlighter there, and Tab[0] swaps back, so
		// one tab is selected at a time.
		using var app = AppSession.Guest().Run("send homeContentPanel/GullyCricketBtn onClick", "wait 0.1", "send Tab[1] onClick");
		Assert.Contains("Tab[0]: button\n      Tab[1]: button (disabled)\n        highlighter: image", app.Screen);
		app.Run("send Tab[0] onClick");
		Assert.Contains("Tab[0]: button (disabled)\n        highlighter: image 100x100\n      Tab[1]: button\n  leftPanel", app.Screen);

		// RulesBtn shows the rules panel in the content area, and its OkBtn returns to the trivia
		// content panel.
		app.Run("send RulesBtn onClick");
		Assert.Contains("triviaRulesPanel\n      OkBtn: button\n      title: \"Trivia Rules\"\n  leftPanel", app.Screen);
		app.Run("send triviaRulesPanel/OkBtn onClick");
		Assert.Contains("triviaContentPanel\n      RulesBtn: button", app.Screen);
		app.Run("send TriviaBtn onClick");
		Assert.Contains("triviaPanel\n      title: \"Trivia\"\n  leftPanel", app.Screen);
		// Escape leaves trivia. Reopening it and pressing ProgressBtn shows the progress panel.
		app.Run("key Escape", "send homeContentPanel/GullyCricketBtn onClick", "send ProgressBtn onClick");
		Assert.Contains("triviaProgressPanel\n      title: \"Trivia Progress\"\n  leftPanel", app.Screen);
	}

	[Fact]
	public void TweenSamplesPlayTheirLoopsAndFpsCounterMeasuresFrames()
	{
		// This session is not a guest session. It skips registration and lands on the tween
		// samples.
		using var app = new AppSession().Run("send SkipBtn onClick");
		Transform cube = GameObject.Find("cubeA").transform, target = GameObject.Find("target").transform;
		// FPSCounter is built with new, so its Update enumerator is run as a coroutine hosted by
		// the CanvasFitter component.
		FPSCounter fps = new FPSCounter();
		Object.FindObjectOfType<CanvasFitter>().StartCoroutine(fps.Update());
		app.Run("wait 1");
		// After 1 s the cube is at about (-2, 2) and the target is at a height of about 2.
		Assert.InRange(cube.position.x, -2f, -1.99f);
		Assert.InRange(cube.position.y, 1.99f, 2f);
		Assert.InRange(target.position.y, 1.99f, 2f);
		app.Run("wait 1");
		// After 2 s the cube is back near x = 0, the target is at x = 4 and squashed to about 0.2
		// in height, and the counter reports 20.
		Assert.InRange(cube.position.x, -0.01f, 0f);
		Assert.InRange(target.localScale.y, 0.199f, 0.21f);
		Assert.InRange(target.position.x, 3.99f, 4f);
		Assert.Equal(20f, fps.current, 3);
		// At 8.5 s the target's loop has brought it back to x = 0 and full height.
		app.Run("wait 6.5");
		Assert.Equal(0f, target.position.x, 3);
		Assert.Equal(1f, target.localScale.y, 3);
	}

	[Fact]
	public void PlayerSearchMatchesAnyCaseSortedAndEmptyMeansNoFilter()
	{
		using var app = AppSession.Guest();
		List<PlayerEntity> players = DataManager.instance.RajkotPlayers;
		// The search matches "AR" in any case anywhere in a name and returns names sorted, so it
		// hits Arjun, Omar and Carter.
		Assert.Equal(new[] { "Arjun Desai", "Omar Rahimi", "Sam Carter" }, PlayerManager.instance.GetFilteredPlayerList("AR", players).ConvertAll(p => p.PlayerName));
		// A query with no match gives an empty list, while an empty query returns null rather than
		// the full list.
		Assert.Empty(PlayerManager.instance.GetFilteredPlayerList("zz", players));
		Assert.Null(PlayerManager.instance.GetFilteredPlayerList("", players));
	}
}
