// The app's two scenes, built from code as their Unity scenes hold them: one object per scene script, with the
// panels, children, arrays and prefabs the scripts look up; SceneKit fills the remaining references.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Both builders are registered with EngineHost by name. Each builder starts with Begin, places the
/// scene scripts and wires their taps, then calls FillAll once. Only the steps that need objects
/// FillAll creates come after that call, followed by hiding what starts off-screen.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The object names for ShowPointsTally.teams, one element per name, in this order.
	/// </summary>
	static readonly string[] teamKeys = { "srh", "rcb", "rps", "mi", "gl", "kkr", "kxip", "dd" };
	// The cricket data's teams, in the order of PTTabHandler's flag slots.
	static readonly string[] teamLogos = { "MEL", "HBK", "DSR", "CCH", "RVR", "HLH", "VLT", "MTS" };

	/// <summary>
	/// The static constructor runs before Register, so every rule is already in SceneKit's tables
	/// when a scene is built. Begin does not clear these tables, so the rules hold for both scenes
	/// and for every rebuild.
	/// </summary>
	static Scenes ()
	{
		// A rule keyed by a bare field name applies to any script's field of that name, because
		// Rule tries "Script.field" first and then "field". Numbered ("BatStats", 6) gives
		// BatStats[0] through BatStats[5], and Fill builds the array only when the field is null
		// or empty.
		Arrays["BatStats"] = Numbered ("BatStats", 6);
		Arrays["BallStats"] = Numbered ("BallStats", 6);
		// One element per name of the enum, in declaration order, each object named after its
		// member.
		Arrays["IconLoader.flags"] = Enum.GetNames (typeof (Enums.FLAGS));
		Arrays["IconLoader.pTFlags"] = teamLogos;
		Arrays["ImageContainer.images"] = teamLogos;
		Arrays["ShowPointsTally.teams"] = teamKeys;
		Arrays["batsmanTabHandler"] = Numbered ("batsman", 2);
		Arrays["bowlerTabHandler"] = Numbered ("bowler", 2);
		Arrays["playerInfoHandlerArr"] = Numbered ("player", 5);
		Arrays["SetLeaderBoardStats.top3RankersldTHndl"] = Numbered ("top", 3);
		Arrays["TossToggles"] = Numbered ("TossToggle", 2);
		Arrays["MatchToggles"] = Numbered ("MatchToggle", 2);
		Arrays["TabPanel.btns"] = Numbered ("Tab", 2);

		// Any field with one of these names gets an Image on the object Make creates for it. Make
		// looks up shapes by "Script.field" and then by the part after the dot.
		foreach (string visible in new[] { "loader", "teamLoader", "comingSoon", "blocker", "tabBg", "HrtOn" })
			Shapes[visible] = go => go.AddComponent<Image> ();
		// This assignment replaces the entry the loop just made for tabBg. The tabBg object still
		// gets its Image, but it also starts inactive.
		Shapes["tabBg"] = go => { go.AddComponent<Image> (); go.SetActive (false); };
		Shapes["HrtOff"] = go => { go.AddComponent<Image> (); go.AddComponent<BoxCollider> (); };
		Shapes["profileImg"] = go => go.AddComponent<MeshRenderer> ();
		Shapes["ViewNewsHandler.img"] = go => go.AddComponent<MeshRenderer> ();
		// Both keys share one shape. Make runs the shape once per array element, so each of the
		// two toggles gets its own "Label" Text child.
		Shapes["TossToggles"] = Shapes["MatchToggles"] = go => Child<Text> (go, "Label");
		Shapes["TabPanel.btns"] = go => Child<Image> (go, "highlighter");
		// Row marks a prefab field and gives its object a row name and scripts. For example, the
		// itemPrefab object becomes "PlayerRow", a child of the inactive Prefabs root, carrying
		// WishListSelectedPlayerHandler.
		Row ("PlayerUIController.itemPrefab", "PlayerRow", typeof (WishListSelectedPlayerHandler));
		Row ("PlayerUIController.homePanelHor_ContentType1", "HomeTab", typeof (Button), typeof (Text), typeof (HorizontalTabHandler));
		Row ("DashboardUIController.lD_ContentPrefab", "LeaderRow", typeof (LDTabHandler));
		Row ("SetGullyRanking.itemPrefab", "RankRow", typeof (LDTabHandler));
		Row ("ScoreCardController.prefab", "ScoreCardRow", typeof (ScoreCardHandler));
		Row ("PointsTallyController.pTPrefab", "PointsRow", typeof (PTTabHandler));
		Row ("GetCricketAPI.fixturePrefab", "FixtureRow", typeof (UIListItem), typeof (SCTabHandler));
		Row ("PlayerUIController.homePanelVert_ContentType1", "PlayerCard", typeof (SelectedPlayerTabHandler));
		Row ("ViewNewsUIController.viewNewsItemPrefab", "NewsRow", typeof (UIListItem), typeof (ViewNewsHandler));
		// No extra scripts, so this prefab is only renamed and stored under the Prefabs root.
		Row ("GamesController.gameTab", "GameTab");
		Row ("FixturesManager.filterTabPrefab", "FilterTab", typeof (FilterTab));

		// Fill fills the sibling field "content" first and then uses its object as the parent.
		// That sibling may hold a GameObject or a component, whose object is then used. Chained
		// assignment gives both keys the same sibling.
		Parents["ScoreTabController.batsmanTabHandler"] = Parents["ScoreTabController.bowlerTabHandler"] = "content";
		Parents["GLStatsController.teamHandler"] = Parents["GLStatsController.playerTabHandler"] = "content";
		Parents["TournamentsController.orangeCapHandler"] = Parents["TournamentsController.purpleCapHandler"] = "content";
		Parents["TournamentsController.awardHandler"] = "content";
		Parents["PredictionManager.TossToggles"] = Parents["PredictionManager.TossBtn"] = "tossContent";
		Parents["PredictionManager.MatchToggles"] = Parents["PredictionManager.MatchBtn"] = "matchContent";
		Parents["GamesController.container"] = "gamePopUp";
		// This is a bare-name rule: in any script, a teamAOvers field's object goes under the
		// object of that script's teamATxt field.
		Parents["teamAOvers"] = "teamATxt";
		Parents["teamBOvers"] = "teamBTxt";
		Parents["winTeamOvers"] = "winTeamTxt";
	}

	// A prefab field: its object is named for its rows and carries the row's scripts.
	static void Row (string field, string name, params Type[] scripts)
	{
		// Being in Prefabs makes Make put the field's object under the inactive Prefabs root, even
		// though the field name lacks "prefab".
		Prefabs.Add (field);
		// The shape runs after Make has added the field's own type, so the GetComponent check
		// stops any of these scripts being added twice. The rename replaces the field name, and
		// Shell's Find also matches the name with "(Clone)" appended.
		Shapes[field] = go => {
			go.name = name;
			foreach (Type t in scripts)
				if (!go.GetComponent (t))
					go.AddComponent (t);
		};
	}

	/// <summary>
	/// Shell.Start calls this and then loads "UserLogin", which runs the builder below.
	/// </summary>
	public static void Register ()
	{
		EngineHost.RegisterScene ("UserLogin", UserLogin);
		EngineHost.RegisterScene ("Dashboard", Dashboard);
	}

	/// <summary>
	/// Node without a parent makes root objects, so the EventSystem and the Canvas are both scene
	/// roots.
	/// </summary>
	static GameObject Canvas ()
	{
		Node ("EventSystem").AddComponent<EventSystem> ();
		GameObject canvas = Node ("Canvas");
		canvas.AddComponent<Canvas> ();
		canvas.AddComponent<CanvasFitter> ();
		return canvas;
	}

	/// <summary>
	/// PopUpManager is placed, so FillAll hands it to other scripts' fields of its type. Its popup
	/// is built and hidden here, so it stays out of Shell's screen until something activates it.
	/// </summary>
	static void PopUp (GameObject canvas)
	{
		PopUpManager popUp = Place<PopUpManager> (canvas);
		// popup must be set first, because Fields parents the title and message texts under it.
		popUp.popup = Node ("popup", popUp.gameObject);
		Fields (popUp, popUp.popup, "titleText messageText");
		Button (popUp.popup, "OkBtn", popUp.OkBtn_Click);
		popUp.popup.SetActive (false);
	}

	/// <summary>
	/// Begin increments SceneKit.Built and clears the previous scene's placed scripts, roots and
	/// taps. Shell.Frame compares Built before and after a frame to notice this and run one more
	/// frame.
	/// </summary>
	static void UserLogin ()
	{
		Begin ();
		Node ("Main Camera").AddComponent<Camera> ();
		GameObject canvas = Canvas ();
		// Place records the script in placed, so in FillAll every field of type LoginUIController
		// refers to this instance.
		LoginUIController ui = Place<LoginUIController> (canvas);
		// These two are added with AddComponent rather than Put, so they are not in placed.
		// FillAll therefore does not hand this instance to other scripts' fields of these types.
		ui.gameObject.AddComponent<LoaderManager> ();
		ui.gameObject.AddComponent<ErrorMsgManager> ();
		LoginController login = Place<LoginController> (canvas);
		Place<LoginWSHandler> (canvas);
		Place<TextMessageListner> (canvas);
		Place<NativeInputFieldBinder> (canvas);
		PopUp (canvas);
		// A null parent makes MATController's object a scene root, outside the canvas.
		Place<MATController> (null).gameObject.AddComponent<DoNotDestroy> ();

		GameObject register = ui.registerPanel = Node ("registerPanel", ui.gameObject);
		// Typing raises onValueChanged. The click and end-edit handlers exist only as taps under
		// their method names, which Shell's send looks up when no component has the method.
		ui.register_IF_PhoneNo = Input (register, "register_IF_PhoneNo", login.Register_PhoneNo_OnValueChanged,
			login.Register_PhoneNo_OnClick, login.Register_PhoneNo_OnEndEdit);
		Button (register, "RegisterBtn", login.Register_RegisterBtn_Click);
		Button (register, "SkipBtn", login.Register_Panel_SkipBtn_Click);
		Button (register, "ClickHereBtn", login.ClickHereBtn_Click);

		GameObject otp = ui.resgisterOTPPanel = Node ("resgisterOTPPanel", ui.gameObject);
		ui.registerOTP_IF_OTP = Input (otp, "registerOTP_IF_OTP", login.Register_OTP_OnValueChanged,
			login.Register_OTP_OnClick, login.Register_OTP_OnEndEdit);
		Button (otp, "SubmitBtn", login.Register_SubmitBtn_Click);
		Button (otp, "ReSendOTPBtn", login.Register_ReSendOTPBtn_Click);
		Button (otp, "EnterEmailBtn", login.Register_OTP_EnterEmail_Click);
		// The OTP panel and the register panel both have a "SkipBtn", so Shell needs a path such
		// as "resgisterOTPPanel/SkipBtn" to pick one.
		Button (otp, "SkipBtn", login.Register_OTP_SkipBtn_Click);

		GameObject email = ui.emailPopup = Node ("emailPopup", ui.gameObject);
		// Fields makes each named field under the given parent. Make gets the key
		// "LoginUIController.emailTitleMsg" for the first one, for the prefab and shape rules.
		Fields (ui, email, "emailTitleMsg emailMsg");
		ui.register_IF_EmailID = Input (email, "register_IF_EmailID", login.Register_EmailId_OnValueChanged, login.Register_EmailId_OnEndEdit);
		Button (email, "SubmitBtn", login.SubmitBtn_Click);
		Button (email, "CancelBtn", login.Register_OTP_EnterEmail_CancelBtn_Click);

		ui.messagePopup = Node ("messagePopup", ui.gameObject);
		Fields (ui, ui.messagePopup, "messageText");
		Button (ui.messagePopup, "OkBtn", login.OkClick);

		// FillAll comes after all the hand wiring. Fill leaves set references and non-empty arrays
		// alone, so everything assigned above is kept.
		FillAll ();
		// ui.loader exists only after FillAll, which gives it an Image through the "loader" shape,
		// so it has to be hidden here.
		Hide (email, ui.messagePopup, ui.loader);
	}

	static void Dashboard ()
	{
		Begin ();
		// Put registers the Camera, so Camera fields in this scene resolve to this one.
		Camera camera = Put<Camera> (Node ("Main Camera"));
		camera.gameObject.AddComponent<CustomEffectManager> ();
		CustomTransition slide = camera.gameObject.AddComponent<CustomTransition> ();
		slide.transitionType = CustomEffectManager.TransitionType.MOVE;
		// Showing slides the camera from the origin to x = -6 in 0.205 s, and hiding slides it
		// back.
		slide.transformEntityShow = new TransformEntity { from = Vector3.zero, to = new Vector3 (-6, 0, 0), duration = 0.205f };
		slide.transformEntityHide = new TransformEntity { from = new Vector3 (-6, 0, 0), to = Vector3.zero, duration = 0.205f };
		GameObject canvas = Canvas ();
		DashboardUIController dui = Place<DashboardUIController> (canvas);
		dui.gameObject.AddComponent<LoaderManager> ();
		dui.gameObject.AddComponent<ErrorMsgManager> ();
		DashboardController dc = Place<DashboardController> (canvas);
		PlayerUIController pui = Place<PlayerUIController> (canvas);
		Place<PlayerController> (canvas);
		AndroidBackBtnHandler back = Place<AndroidBackBtnHandler> (canvas);
		ScrollController scroll = Place<ScrollController> (canvas);
		GameObject selection = Place<PlayerSelection> (canvas).gameObject;
		PopUp (canvas);
		Place<DashBoardWSHandler> (null);
		Place<WishHitDataFetch> (null);
		Place<GetPlayerDetailedStats> (null);
		Place<GetCricketAPI> (null);
		IconLoader icons = Place<IconLoader> (null);
		Place<ImageContainer> (null);
		Place<WishCounterManager> (null);
		// ClearIt is true only when CLEAR_TOSS is exactly "1"; an unset variable or any other
		// value gives false.
		Place<ClearData> (null).ClearIt = Environment.GetEnvironmentVariable ("CLEAR_TOSS") == "1";
		GameObject samples = Node ("TweenSamples");
		Place<Basics> (samples);
		Place<Sequences> (samples);

		// The left panel (name, points) with the sliding menu; the top bar (menu and back buttons) over every panel;
		// the home title and tabs over the home panels.
		GameObject left = Node ("leftPanel", canvas);
		// menuPanel must exist before MenuTabController is put on it on the next line.
		Fields (dui, left, "leftPanelName leftPanelCoins menuPanel");
		MenuTabController menu = Put<MenuTabController> (dui.menuPanel);
		// The names are split on single spaces and stripped of "_Click" and "OnClick",
		// case-sensitively. For example, "HomeBtn_Click" becomes "HomeBtn", while "SmallIconClick"
		// stays whole because it has "onClick" in lower case. CreateDelegate throws if the target
		// has no matching parameterless method.
		Buttons (dui.menuPanel, menu, "HomeBtn_Click MatchCentreBtn_Click ScheduleBtn_Click TicketBtn_Click TeamBtn_Click NewsBtn_Click " +
			"NewsfeedBtn_Click GullyCricketBtn_Click ProfileBtn_Click TriviaBtn_Click ShareApp_Click SettingBtn_Click SmallIconClick " +
			"LeaderBoardBtn_Click PredictaBtn_Click GamesBtn_Click ShopBtn_Click");
		GameObject bar = Node ("topBar", dui.gameObject);
		Fields (dui, bar, "settingBtn backBtn");
		// Wire adds a Button to an object that already exists, here one FillAll did not have to
		// make.
		Wire (dui.settingBtn, menu.MenuTransition);
		Wire (dui.backBtn, back.OnBackBtn_Click);
		GameObject home = dui.homePanel = Node ("homePanel", dui.gameObject);
		Fields (dui, home, "homeTitleText");
		Fields (pui, home, "homePanelHor_LayoutParent");
		// homePanel was set just above, so these panels are made under it.
		Fields (dui, home, "homeContentPanel homePrivirioLionsPanel homeMatchCentrePanel homeSocialFeedsPanel homeNewsPanel " +
			"homeSchedulePanel homeTicketPanel homeShopPanel homeShareAppPanel");
		Fields (pui, home, "homePanel_playerDetails");

		// Match centre: its home with the five tab buttons, the nav bar, and one panel per tab.
		GameObject matchCentre = dui.homeMatchCentrePanel;
		// Both match-centre scripts sit on the same object, so a send to that object calls a
		// method on each script that has it.
		MatchCentreUIController mc = Put<MatchCentreUIController> (matchCentre);
		MatchCentreController mcc = Put<MatchCentreController> (matchCentre);
		Fields (mc, matchCentre, "mHomePanel mcNavPanel scoreUpdatePanel pointsTallyPanel scoreCardPanel gLStatsPanel tStats");
		string tabs = "ScoreUpdateBtn_Click PointsTallyBtn_Click ScoreCardBtn_Click GLStatsBtn_Click TLStatsBtn_Click";
		// The home panel and the nav panel both get buttons named ScoreUpdateBtn and so on. Shell
		// addresses need the panel in the path to tell them apart.
		Buttons (mc.mHomePanel, mcc, tabs);
		Button[] nav = Put<MCNavTabHandler> (mc.mcNavPanel).mcNavBtns = Buttons (mc.mcNavPanel, mcc, tabs);
		foreach (Button b in nav) {
			Child<Image> (b.gameObject, "highlight");
			Child<Text> (b.gameObject, "label");
		}
		Put<ScoreTabController> (mc.scoreUpdatePanel);
		Put<PointsTallyController> (mc.pointsTallyPanel);
		// ShowPointsTally is placed so other fields of its type find it. Its teams array is filled
		// from teamKeys, whose names include "gl".
		Place<ShowPointsTally> (mc.pointsTallyPanel).teamName = "gl";
		Put<ScoreCardController> (mc.scoreCardPanel);
		Fields (pui, mc.scoreCardPanel, "scoreCardScrollContainer");
		// This works only because the line above set scoreCardScrollContainer; the scroll list
		// becomes its child.
		Fields (dui, pui.scoreCardScrollContainer, "scoreBoardScrollList");
		Put<GLStatsController> (mc.gLStatsPanel);
		Put<TournamentsController> (mc.tStats);
		Place<ShowTournamentStats> (mc.tStats);

		// Home content: the mini score (with its more-details button), the banner and the tiles.
		HomeContentController content = Put<HomeContentController> (dui.homeContentPanel);
		Fields (content, dui.homeContentPanel, "updateHomeScore setHomeScrolling");
		// updateHomeScore is a component, so the button goes under its object.
		Button (content.updateHomeScore.gameObject, "MoreDetailsBtn", mcc.MoreDetailsBtn_Click);
		ImageTransition banner = Child<Image> (dui.homeContentPanel, "banner").gameObject.AddComponent<ImageTransition> ();
		banner.time = 12;
		Fields (dui, dui.homeContentPanel, "tickerPanel");
		Buttons (dui.homeContentPanel, dc, "ContestBtn_Click TeamBtn_Click MatchCentreBtn_Click ScheduleBtn_Click LatestNewsBtn_Click " +
			"GullyCricketBtn_Click ShopBtn_Click ExploreBtn_Click TicketBtn_Click PredictaBtn_Click YoutubeBtn_Click InstagramBtn_Click WebsiteBtn_Click");

		// Team: the team's wish tab, the player list (the team's wish row above the rows) and the player cards.
		GameObject team = dui.homePrivirioLionsPanel;
		Place<WishTeamTabHandler> (team);
		Fields (pui, team, "playerScrollContainer");
		// TeamRow is created before scrollList, so it is the container's first child and sits
		// above the list's rows.
		GameObject teamRow = Node ("TeamRow", pui.playerScrollContainer);
		teamRow.AddComponent<UIListItem> ();
		teamRow.AddComponent<WishTeamSelectedhandler> ();
		Fields (pui, pui.playerScrollContainer, "teamLoader scrollList");
		Fields (pui, team, "homePanelVert_LayourParent");

		Put<SetPlayerImage> (pui.homePanel_playerDetails);
		Put<ScoreBoardController> (pui.homePanel_playerDetails);
		Put<PlayerInfoWishHandler> (pui.homePanel_playerDetails);

		NewsFeedController feeds = Put<NewsFeedController> (dui.homeSocialFeedsPanel);
		Fields (dui, dui.homeSocialFeedsPanel, "newsFeedMenuBtns");
		feeds.twitterBtn = Button (dui.newsFeedMenuBtns, "twitterBtn", feeds.OnClickTwitter);
		feeds.facebookBtn = Button (dui.newsFeedMenuBtns, "facebookBtn", feeds.OnClickFacebook);
		Child<Image> (feeds.twitterBtn.gameObject, "highlighter");
		Child<Image> (feeds.facebookBtn.gameObject, "highlighter");

		ViewNewsUIController news = Put<ViewNewsUIController> (dui.homeNewsPanel);
		Fields (pui, dui.homeNewsPanel, "newsScrollContainer");
		Fields (dui, pui.newsScrollContainer, "newsScrollList");
		// Both controllers now share one scroll list object.
		news.viewNewsScrollList = dui.newsScrollList;

		// Fixtures: the list, the filters and their toggle popup.
		GameObject schedule = dui.homeSchedulePanel;
		Fields (dui, schedule, "fixturesScrollList");
		Put<FixturesManager> (schedule);
		// ScrollController is pointed at the fixtures list's object and the player container made
		// earlier.
		scroll.fixtureScrollContainer = dui.fixturesScrollList.gameObject;
		scroll.playerScrollContainer = pui.playerScrollContainer;
		CustomToggleCntrl filters = Child<CustomToggleCntrl> (schedule, "FilterToggle");
		Fields (filters, filters.gameObject, "popupContainer");
		Put<FilterTabContainer> (filters.popupContainer).tabDiff = 1.5f;
		UIActionBtn filterBtn = Child<UIActionBtn> (schedule, "FilterBtn");
		filterBtn.scriptWithMethodToInvoke = filters;
		filterBtn.methodToInvoke = "ToggleState";
		Put<TicketController> (dui.homeTicketPanel);
		Put<ShopController> (dui.homeShopPanel);

		GameObject profile = dui.profilePanel = Node ("profilePanel", dui.gameObject);
		Fields (dui, profile, "profileName profileCoins");
		// Each profile field is made non-interactable after FillAll. Until something re-enables
		// it, Shell's send of its click or end-edit tap reports "not interactable".
		dui.userProfile_IF_UserName = Input (profile, "userProfile_IF_UserName", dc.UserProfile_UserName_OnValueChanged,
			dc.UserProfile_UserName_Click, dc.UserProfile_UserName_OnEndEdit);
		dui.userProfile_IF_EmailId = Input (profile, "userProfile_IF_EmailId", dc.UserProfile_EmailID_OnValueChanged,
			dc.UserProfile_EmailId_Click, dc.UserProfile_EmailID_OnEndEdit);
		dui.userProfile_IF_PhoneNo = Input (profile, "userProfile_IF_PhoneNo", dc.UserProfile_PhoneNo_OnValueChanged,
			dc.UserProfile_PhoneNo_Click, dc.UserProfile_PhoneNo_OnEndEdit);
		dui.userProfile_IF_Place = Input (profile, "userProfile_IF_Place", dc.UserProfile_Place_OnValueChanged,
			dc.UserProfile_Place_Click, dc.UserProfile_Place_OnEndEdit);
		Fields (dui, profile, "profileEditBtn profileSaveBtn");
		Wire (dui.profileEditBtn, dc.UserProfile_EditBtn_Click);
		Wire (dui.profileSaveBtn, dc.UserProfile_SaveBtn_Click);
		Button (profile, "BackBtn", dc.UserProfile_BackBtn_Click);
		Child<RawImage> (profile, "ProfileIcon").gameObject.AddComponent<ProfileViewIconTab> ();

		GameObject settings = dui.settingPanel = Node ("settingPanel", dui.gameObject);
		Fields (dui, settings, "settingPanelContainer faqsPanel privacyPolicyPanel termsNConditionsPanel contactUsPanel aboutUsPanel");
		// Buttons returns buttons in the order the names are given, so [4] is the "AboutUs"
		// button. It calls both OnClickAboutUs and pui.ShowAboutUs.
		Buttons (dui.settingPanelContainer, dc, "OnClickFAQs OnClickPrivacyPolicy OnClickTermsNConditions OnClickContactUs OnClickAboutUs")
			[4].onClick.AddListener (pui.ShowAboutUs);
		Fields (pui, dui.aboutUsPanel, "aboutUsText");

		// These panels are made directly under the dashboard controller's object, not under the
		// home panel.
		Fields (dui, dui.gameObject, "leaderBoardPanel triviaContentPanel triviaPanel triviaProgressPanel triviaRankingPanel " +
			"triviaRulesPanel predictaPanel gamesPanel");
		Put<SetLeaderBoardStats> (dui.leaderBoardPanel);
		Fields (dui, dui.leaderBoardPanel, "lD_LayoutParent");
		Put<TabPanel> (dui.triviaContentPanel);
		Button (dui.triviaContentPanel, "RulesBtn", dui.ShowTriviaRulesPanel);
		Button (dui.triviaContentPanel, "TriviaBtn", dui.ShowTriviaPanel);
		Button (dui.triviaContentPanel, "ProgressBtn", dui.ShowTriviaProgressPanel);
		Button (dui.triviaRulesPanel, "OkBtn", dui.ShowTriviaContentOnOkayClick);
		Put<SetGullyRanking> (dui.triviaRankingPanel);
		PredictionManager prediction = Put<PredictionManager> (dui.predictaPanel);
		Put<PredictionDataFetch> (dui.predictaPanel);
		Put<PredictTossMatch> (dui.predictaPanel);
		GamesController games = Put<GamesController> (dui.gamesPanel);
		// Each page gets a "title" Text child, which Shell's screen prints.
		foreach ((GameObject page, string title) in new[] { (dui.faqsPanel, "FAQs"), (dui.privacyPolicyPanel, "Privacy Policy"),
			(dui.termsNConditionsPanel, "Terms & Conditions"), (dui.contactUsPanel, "Contact Us"), (dui.aboutUsPanel, "About Us"),
			(dui.triviaPanel, "Trivia"), (dui.triviaProgressPanel, "Trivia Progress"), (dui.triviaRulesPanel, "Trivia Rules"),
			(dui.homeShareAppPanel, "Share App"), (dui.leaderBoardPanel, "Leaderboard") })
			Child<Text> (page, "title").text = title;

		dui.messagePopup = Node ("messagePopup", dui.gameObject);
		Fields (dui, dui.messagePopup, "messageText");
		Button (dui.messagePopup, "OkBtn", dc.OkClick);
		Fields (dui, dui.gameObject, "loader exitPanel");
		// The ExitApplication's exitPanel is the very object the script sits on.
		ExitApplication exit = Put<ExitApplication> (dui.exitPanel);
		exit.exitPanel = dui.exitPanel;
		Button (dui.exitPanel, "YesBtn", exit.QuitApplication);
		// A lambda's method name starts with "<", so Wire records no tap for it. A send to NoBtn
		// has to raise the Button's onClick member instead.
		Button (dui.exitPanel, "NoBtn", () => dui.exitPanel.SetActive (false));

		// Every step below uses an object that only FillAll creates, such as the player card
		// prefab, menu.blocker, the prediction buttons, the popups and the icons.
		FillAll ();
		GameObject card = pui.homePanelVert_ContentType1;
		// card is the PlayerCard prefab from Row, so it already carries the
		// SelectedPlayerTabHandler found here.
		Child<PlayerChildHandler> (card, "cardDetails").sptObj = card.GetComponent<SelectedPlayerTabHandler> ();
		// If playerDefaultIcon was unset, FillAll made it as a 64x64 texture named after the
		// field.
		Child<RawImage> (card, "photo").texture = icons.playerDefaultIcon;
		Wire (menu.blocker, menu.MenuTransition);
		// The Parents rule placed TossBtn under tossContent, so it is wired there.
		Wire (prediction.TossBtn.gameObject, prediction.OnTossSubmitBtnClick);
		Wire (prediction.MatchBtn.gameObject, prediction.OnMatchSubmitBtnClick);
		Button (games.gamePopUp, "BackBtn", games.OnClickBackBtn);
		Button (feeds.contentPopUp, "BackBtn", feeds.OnClickBackBtn);
		// The horizontal tab prefab gets a highlighter child and a 240x100 size, which Shell's
		// screen prints after its image.
		Child<Image> (pui.homePanelHor_ContentType1, "highlighter").gameObject.AddComponent<SetHighlighterSize> ();
		((RectTransform) pui.homePanelHor_ContentType1.transform).sizeDelta = new Vector2 (240, 100);
		// contestImg1 is a sprite FillAll made if it was unset. Assigning it makes the banner
		// print under that sprite's name.
		banner.GetComponent<Image> ().sprite = banner.contestImg1;
		dui.profileSaveBtn.SetActive (false);
		foreach (InputField field in new[] { dui.userProfile_IF_UserName, dui.userProfile_IF_EmailId, dui.userProfile_IF_PhoneNo, dui.userProfile_IF_Place })
			field.interactable = false;
		TabPanel trivia = dui.triviaContentPanel.GetComponent<TabPanel> ();
		// btns came from the TabPanel.btns rule as Tab[0] and Tab[1]. Each has the "highlighter"
		// Image from its shape as child 0, which is hidden here for the second tab.
		trivia.btns[0].interactable = false;
		trivia.btns[1].transform.GetChild (0).gameObject.SetActive (false);
		// Hiding comes last, once every object exists. Shell's Find and show only see active
		// objects, so none of these can be addressed until something shows them.
		Hide (dui.profilePanel, settings, dui.faqsPanel, dui.privacyPolicyPanel, dui.termsNConditionsPanel, dui.contactUsPanel,
			dui.aboutUsPanel, dui.leaderBoardPanel, dui.triviaContentPanel, dui.triviaPanel, dui.triviaProgressPanel,
			dui.triviaRankingPanel, dui.triviaRulesPanel, dui.predictaPanel, dui.gamesPanel, games.gamePopUp,
			matchCentre, dui.homeSocialFeedsPanel, dui.homeNewsPanel, dui.homeSchedulePanel, dui.homeTicketPanel,
			dui.homeShopPanel, dui.homeShareAppPanel, pui.homePanel_playerDetails, pui.playerScrollContainer,
			mc.mcNavPanel, mc.scoreUpdatePanel, mc.pointsTallyPanel, mc.scoreCardPanel, mc.gLStatsPanel, mc.tStats,
			dui.messagePopup, dui.loader, dui.exitPanel, selection, filters.popupContainer);
	}
}
