/*
 * Hides groups of dashboard panels and then shows the one wanted, recording most switches with
 * ScreenManager.SetDashBoardScrStatus. Most Show methods follow one order: set the title, clear
 * the panels through DisableAllPanels and DisableAllHomePanels, make the target panel and its
 * parent visible, and highlight a bottom-bar button on playerUIController. Some of them then
 * request data from DashBoardWSHandler and fill the view in a success callback. The profile flow
 * copies login values into DashboardManager draft fields, validates them and sends an edit
 * request, returning to the home panel on success. The component also serves as the shared loader
 * and message popup, and the file ends with plain data classes for games, leaderboard rows and
 * cricket scores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using JsonFx.Json;
/// <summary>
/// Which panel is showing is read back from the panels' own active flags, as Update and the feed
/// view methods do, rather than kept in a field here.
/// </summary>
public class DashboardUIController : MonoBehaviour, IErrorMsgNLoader {
    public GameObject homePanel;
    public GameObject profilePanel;
    public GameObject settingPanel;
    public GameObject leaderBoardPanel;
    public GameObject triviaContentPanel;
    public GameObject triviaPanel;
    public GameObject triviaProgressPanel;
    public GameObject triviaRankingPanel;
    public GameObject predictaPanel;
    public GameObject gamesPanel;
    public GameObject triviaRulesPanel;
    public GameObject faqsPanel;
    public GameObject privacyPolicyPanel;
    public GameObject termsNConditionsPanel;
    public GameObject contactUsPanel;
    public GameObject aboutUsPanel;
    public GameObject settingPanelContainer;

    public GameObject homePrivirioLionsPanel;
    public GameObject homeMatchCentrePanel;
    public GameObject homeSocialFeedsPanel;
    public GameObject homeShareAppPanel;
    public GameObject homeNewsPanel;
    public GameObject homeSchedulePanel;
    public GameObject homeTicketPanel;
    public GameObject homeContentPanel;
    public GameObject homeShopPanel;
    public GameObject lD_LayoutParent;
    public GameObject lD_ContentPrefab;
    /// <summary>
    /// Rows created by CreateLDVertScrolllableContent are kept here so ClearLDList can destroy them
    /// before the leaderboard is rebuilt; without it, each visit would add a second copy of every
    /// row.
    /// </summary>
    List<GameObject> lDList = new List<GameObject>();

    public GameObject messagePopup;
    /// <summary>
    /// When true, saving the profile skips the EditProfile request and reports success after
    /// UserProfilePanelCo waits waitTime, which is 0.25 seconds.
    /// </summary>
    public bool isTesting = false;
    public Text messageText;
    public GameObject loader;
    public GameObject profileEditBtn;
    public GameObject profileSaveBtn;
    public GameObject tickerPanel;
    public DashBoardWSHandler dashBoardWSHandler;
    public PlayerUIController playerUIController;

    [SerializeField]
    public InputField userProfile_IF_UserName;
    [SerializeField]
    public InputField userProfile_IF_EmailId;
    [SerializeField]
    public InputField userProfile_IF_PhoneNo;
    [SerializeField]
    public InputField userProfile_IF_Place;
    [SerializeField]
    public Text leftPanelName;
    [SerializeField]
    public Text leftPanelCoins;
    [SerializeField]
    public Text profileName;
    [SerializeField]
    public Text profileCoins;
    //Home panel variables
    float waitTime = 0.25f;

    public GameObject newsFeedMenuBtns;
    public Text homeTitleText;
    public GameObject settingBtn;
    public GameObject backBtn;
    public UIScrollList fixturesScrollList;
    public UIScrollList scoreBoardScrollList;
    public UIScrollList newsScrollList;
    public GetCricketAPI cricketAPI;
    /// <summary>
    /// Holds the message from the last failed profile validation, which
    /// UserProfilePanel_ParametersCheck shows in the popup; it is not cleared when a later
    /// validation passes.
    /// </summary>
    public string errorResp = string.Empty;

    /// <summary>
    /// exitPanel and menuPanel are read only by Update when the Escape key is handled.
    /// </summary>
    public GameObject exitPanel;
    public GameObject menuPanel;

    #region Main Methods
    /// <summary>
    /// Registering in Awake means LoaderManager and ErrorMsgManager already point here before any
    /// Start method of the scene's objects runs.
    /// </summary>
    void Awake() {
        //set the loader component
        LoaderManager.loader = this;
        ErrorMsgManager.popup = this;
    }

    void Start() {
        // Only a signed-up user's new-user flag is cleared and saved; a guest keeps the flag.
        if (LoginManager.instance.isNewUser == 1 && !LoginManager.instance.IsGuestUser) {
            LoginManager.instance.isNewUser = 0;
            LoginManager.instance.SaveValues();
        }
        UpdateUserName();
        ShowHomePanel();
        // Both requests are started here, and each callback fills its view only once its data
        // arrives; this code does not fix the order in which they finish.
        DashBoardWSHandler.Instance.GetTeamPlayers( () => { ShowSelectedPlayersList(); playerUIController.ShowTeamList(); } );
        DashBoardWSHandler.Instance.GetLeaderboardRanking( () => OnCoinUpdate( true ) );
    }

    /// <summary>
    /// Also called after a successful profile edit, so the side menu and the profile header both
    /// pick up the new name.
    /// </summary>
    internal void UpdateUserName() {
        if (LoginManager.instance.IsGuestUser) {
            leftPanelName.text = "Guest";
            profileName.text = "Guest";
        }
        else {
            leftPanelName.text = LoginManager.instance.userName;
            profileName.text = LoginManager.instance.userName;
        }
    }

    /// <summary>
    /// Both labels are rebuilt from LoginManager.instance.userPoints; for example, 120 points shows
    /// as "120 Points".
    /// </summary>
    public void OnCoinUpdate( bool _isFirstTime ) {
        leftPanelCoins.text = LoginManager.instance.userPoints + " Points";
        profileCoins.text = LoginManager.instance.userPoints + " Points";
        if( _isFirstTime ) {
        }
    }

    #endregion

    #region Change State of Btns
    /// <summary>
    /// Expects parent's first two children to be Buttons, each with an indicator object as its own
    /// first child. With isBtnClicked true, the first button becomes non-interactable and shows its
    /// indicator while the second is enabled with its indicator hidden; false gives the reverse.
    /// </summary>
    internal void SetBtnTabActiveState( GameObject parent, bool isBtnClicked ) {
        Button btnA = parent.transform.GetChild( 0 ).GetComponent<Button>();
        Button btnB = parent.transform.GetChild( 1 ).GetComponent<Button>();

        if( isBtnClicked ) {
            btnA.interactable = false;
            btnB.interactable = true;
            btnA.transform.GetChild( 0 ).gameObject.SetActive( true );
            btnB.transform.GetChild( 0 ).gameObject.SetActive( false );
        }
        else {
            btnA.interactable = true;
            btnB.interactable = false;
            btnA.transform.GetChild( 0 ).gameObject.SetActive( false );
            btnB.transform.GetChild( 0 ).gameObject.SetActive( true );
        }
    }
    #endregion

    #region Change State of Menu Btns
    internal void ShowSettingBtn() {
        settingBtn.SetActive( true );
        backBtn.SetActive( false );
    }
    internal void ShowBackBtn() {
        settingBtn.SetActive( false );
        backBtn.SetActive( true );
    }
    #endregion

    #region Hide All
    /// <summary>
    /// Hides the four scroll lists held by playerUIController together with every main panel, so
    /// any Show method can start from a blank screen.
    /// </summary>
    internal void DisableAllPanels() {
        playerUIController.HideFixturesScroll();
        playerUIController.HideScroll();
        playerUIController.HideScoreCardScroll();
        playerUIController.HideNewsScroll();

        GameManager.instance.GameObjectVisibility( false,
                                                    homePanel,
                                                    homeNewsPanel,
                                                    profilePanel,
                                                    settingPanel,
                                                    leaderBoardPanel,
                                                    triviaContentPanel,
                                                    triviaPanel,
                                                    triviaProgressPanel,
                                                    triviaRankingPanel,
                                                    triviaRulesPanel,
                                                    predictaPanel,
                                                    gamesPanel );
    }
    /// <summary>
    /// The settings container is hidden along with the sub-pages, so callers must re-show whichever
    /// one they want.
    /// </summary>
    internal void DisableAllSettingsPanels() {
        GameManager.instance.GameObjectVisibility( false,
                                                    faqsPanel,
                                                    privacyPolicyPanel,
                                                    termsNConditionsPanel,
                                                    contactUsPanel,
                                                    aboutUsPanel,
                                                    settingPanelContainer );
    }
    /// <summary>
    /// Clears the player-detail flag and calls Hide on the news feed, ticket and shop controllers
    /// before hiding every home sub-panel, including the player details view.
    /// </summary>
    internal void DisableAllHomePanels() {
        DashboardManager.instance.IsPlayerDetailShown = false;

        playerUIController.HideFixturesScroll();
        playerUIController.HideScroll();
        playerUIController.HideScoreCardScroll();
        playerUIController.HideNewsScroll();

        HideNewsFeedPanelView();
        HideTicketFeedPanelView();
        HideShopFeedPanelView();

        GameManager.instance.GameObjectVisibility( false, homePrivirioLionsPanel,
                                                    homeMatchCentrePanel,
                                                    homeShareAppPanel,
                                                    homeSocialFeedsPanel,
                                                    homeNewsPanel,
                                                    homeSchedulePanel,
                                                    homeTicketPanel,
                                                    homeContentPanel,
                                                    homeShopPanel,
                                                    playerUIController.homePanel_playerDetails );
    }
    #endregion

    #region Show List Items
    /// <summary>
    /// Filling the home team list is left to playerUIController; it is passed to GetTeamPlayers as
    /// a callback in Start.
    /// </summary>
    internal void ShowSelectedPlayersList() {
        playerUIController.AddItemsToHomePanelVertScrollList();
    }

    /// <summary>
    /// Old rows are destroyed before new ones are built, so the list always matches the latest
    /// ranking data.
    /// </summary>
    internal void AddItemsToLDVertScrollList() {
        ClearLDList();
        CreateLDVertScrolllableContent( lD_ContentPrefab );
    }
    /// <summary>
    /// Reads both leaderboard lists from DataManager, which must already hold the server response;
    /// OnSuccessGetLeaderboardServer is the caller that guarantees this.
    /// </summary>
    void CreateLDVertScrolllableContent( GameObject _itemPrefab ) {

        SetLeaderBoardStats _setLLeaderBoardStats = leaderBoardPanel.GetComponent<SetLeaderBoardStats>();

        // LeaderboardUsrList feeds the top-ranker slots on the SetLeaderBoardStats component,
        // entry i going to slot i.
        for( int i = 0 ; i < DataManager.instance.LeaderboardUsrList.Count ; i++ ) {
            _setLLeaderBoardStats.top3RankersldTHndl[ i ].SetValues( DataManager.instance.LeaderboardUsrList[ i ].UserName,
                                                                        DataManager.instance.LeaderboardUsrList[ i ].Points );
        }

        // Each ranking entry gets its own row made from the prefab, filled with rank, name, points
        // and the self-user flag.
        for( int i = 0 ; i < DataManager.instance.LeaderboardUsrRankingList.Count ; i++ ) {
            GameObject itemGO = Instantiate( _itemPrefab );
            itemGO.SetActive( true );
            // Passing false keeps the prefab's local position and scale, so the layout group under
            // lD_LayoutParent places the row instead of world coordinates.
            itemGO.transform.SetParent( lD_LayoutParent.transform, false );
            itemGO.GetComponent<LDTabHandler>().SetValues( DataManager.instance.LeaderboardUsrRankingList[ i ].Ranking,
                                                            DataManager.instance.LeaderboardUsrRankingList[ i ].UserName,
                                                            DataManager.instance.LeaderboardUsrRankingList[ i ].Points,
                                                            DataManager.instance.LeaderboardUsrRankingList[ i ].IsSelfUser );
            lDList.Add( itemGO );
        }
    }

    void ClearLDList() {
        foreach( GameObject item in lDList ) {
            Destroy( item.gameObject );
        }
        lDList.Clear();
    }
    #endregion

    #region Main Panel Controls
    /// <summary>
    /// Serves as the fallback screen: Update returns here on Escape, and UserProfile_Response
    /// returns here after a successful save. It shows the setting button, marks the status
    /// HOME_PANEL and opens the home content sub-panel.
    /// </summary>
    public void ShowHomePanel() {
        ShowSettingBtn();
        DashboardManager.instance.IsPlayerDetailShown = false;
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.HOME_PANEL );
        DisableAllPanels();
        ShowHomeContentPanel();
        GameManager.instance.GameObjectVisibility( true, homePanel );
    }

    internal void SetTitle( string _name ) {
        homeTitleText.text = _name;
    }

    /// <summary>
    /// The news scroll is shown at once, and its content is filled later when GetLatestNews calls
    /// OnGetNewsServerSuccess.
    /// </summary>
    internal void ShowNewsPanel() {
        SetTitle( "News" );
        DisableAllPanels();
        DisableAllHomePanels();

        GameManager.instance.GameObjectVisibility( true, homeNewsPanel, homePanel );
        // Button index 7 marks News in the bottom bar.
        playerUIController.SetBtnStateActive( 7, playerUIController.selectedPlayerbtns );
        DashBoardWSHandler.Instance.GetLatestNews( OnGetNewsServerSuccess );
        playerUIController.ShowNewsScroll();
    }

    void OnGetNewsServerSuccess() {
        homeNewsPanel.GetComponent<ViewNewsUIController>().ShowContent();
    }

    /// <summary>
    /// No title is set here; the games tab is built only after GetGames succeeds.
    /// </summary>
    internal void ShowGamesPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.GAMES_PANEL );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, gamesPanel );
        DashBoardWSHandler.Instance.GetGames( OnGetGameSuccessServer );
    }
    void OnGetGameSuccessServer() {
        gamesPanel.GetComponent<GamesController>().ShowGamesTab();
    }

    /// <summary>
    /// Unlike the other trivia panels, this one does not update the screen status.
    /// </summary>
    internal void ShowTriviaPanel() {
        DisableAllPanels();
        GameManager.instance.GameObjectVisibility( true, triviaPanel );
    }

    internal void ShowTriviaProgressPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.TRIVIAPROGRESS_PANEL );
        DisableAllPanels();
        GameManager.instance.GameObjectVisibility( true, triviaProgressPanel );
    }

    void GetTrivaRankingSuccess() {
    }

    /// <summary>
    /// Only the three feed views are hidden directly, not through DisableAllHomePanels, so the
    /// player-detail flag and the home sub-panels are left as they were.
    /// </summary>
    internal void ShowTriviaRankingPanel() {
        HideShopFeedPanelView();
        HideNewsFeedPanelView();
        HideTicketFeedPanelView();

        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.TRIVIARANKING_PANEL );
        DisableAllPanels();
        GameManager.instance.GameObjectVisibility( true, triviaRankingPanel );
    }

    internal void ShowTriviaRulesPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.TRIVIARULES_PANEL );
        DisableAllPanels();
        GameManager.instance.GameObjectVisibility( true, triviaRulesPanel );
    }

    /// <summary>
    /// A guest gets a sign-up popup instead, and neither the status nor the panels change.
    /// </summary>
    internal void ShowPredictaPanel() {

        if( LoginManager.instance.IsGuestUser ) {
            PopUpManager.instance.Show( null, "Please sign up to use this feature.", GameManager.instance.OnPopupOkBtnCallBack );
        }
        else {
            ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.PREDICTA_PANEL );

            DisableAllPanels();
            GameManager.instance.GameObjectVisibility( true, predictaPanel );
        }
    }

    /// <summary>
    /// Button index 0 marks Home.
    /// </summary>
    internal void ShowHomeContentPanel() {
        SetTitle( "Home" );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, homeContentPanel, homePanel );
        playerUIController.SetBtnStateActive( 0, playerUIController.selectedPlayerbtns );
    }

    /// <summary>
    /// Index 5 marks the shop; ShopController.Show runs after the panel is active.
    /// </summary>
    internal void ShowShopPanel() {
        SetTitle( "GL Shop" );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, homeShopPanel, homePanel );
        playerUIController.SetBtnStateActive( 5, playerUIController.selectedPlayerbtns );
        homeShopPanel.GetComponent<ShopController>().Show();
    }

    /// <summary>
    /// Index 2 marks Match Centre, and the match centre controller resets to its own home view on
    /// every entry.
    /// </summary>
    internal void ShowMatchCentrePanel() {
        SetTitle( "Match Centre" );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, homeMatchCentrePanel, homePanel );
        playerUIController.SetBtnStateActive( 2, playerUIController.selectedPlayerbtns );
        homeMatchCentrePanel.GetComponent<MatchCentreUIController>().ShowMCHomePanel();
    }

    /// <summary>
    /// Does the same steps as ShowTriviaContentOnOkayClick: status TRIVIAHOME_PANEL, all panels
    /// cleared, then the trivia content panel shown.
    /// </summary>
    internal void ShowTriviaContent() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.TRIVIAHOME_PANEL );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, triviaContentPanel );
    }

    internal void ShowTriviaContentOnOkayClick() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.TRIVIAHOME_PANEL );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, triviaContentPanel );
    }

    /// <summary>
    /// The fixtures request starts before the panel switch, so the scroll may appear before its
    /// data has arrived.
    /// </summary>
    internal void ShowSchedulePanel() {
        cricketAPI.GetMatchFixtures();
        SetTitle( "Fixtures" );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, homeSchedulePanel, homePanel );
        playerUIController.SetBtnStateActive( 3, playerUIController.selectedPlayerbtns );
        playerUIController.ShowFixturesScroll();
    }

    /// <summary>
    /// Index 4 marks Tickets; TicketController.Show runs once the panel is active.
    /// </summary>
    internal void ShowTicketPanel() {
        SetTitle( "Tickets" );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, homeTicketPanel, homePanel );
        playerUIController.SetBtnStateActive( 4, playerUIController.selectedPlayerbtns );
        homeTicketPanel.GetComponent<TicketController>().Show();
    }

    /// <summary>
    /// Index 1 marks the team button, and the team scroll list on playerUIController is shown.
    /// </summary>
    internal void ShowMelretecLions() {
        SetTitle( "Team" );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, homePrivirioLionsPanel, homePanel );
        playerUIController.SetBtnStateActive( 1, playerUIController.selectedPlayerbtns );
        playerUIController.ShowScroll();
    }

    /// <summary>
    /// Also uses button index 4, then selects the first tab of newsFeedMenuBtns.
    /// </summary>
    internal void ShowNewsFeedPanel() {
        Debug.LogWarning( "ShowNewsFeedPanel" );
        SetTitle( "Social" );
        DisableAllPanels();
        DisableAllHomePanels();
        GameManager.instance.GameObjectVisibility( true, homeSocialFeedsPanel, homePanel );
        playerUIController.SetBtnStateActive( 4, playerUIController.selectedPlayerbtns );
        SetBtnTabActiveState( newsFeedMenuBtns, true );
    }

    /// <summary>
    /// Acts only when both the social sub-panel and the home panel are active, so calls made while
    /// another screen is showing do nothing.
    /// </summary>
    internal void ShowNewsFeedPanelView() {
        if( homeSocialFeedsPanel.activeSelf && homePanel.activeSelf ) {
            HideTicketFeedPanelView();
            HideShopFeedPanelView();
            homeSocialFeedsPanel.GetComponent<NewsFeedController>().Show();
            SetBtnTabActiveState( newsFeedMenuBtns, true );
        }
    }

    /// <summary>
    /// The guard matches ShowNewsFeedPanelView, and the other two feed views are hidden first so
    /// only the ticket view stays open.
    /// </summary>
    internal void ShowTicketFeedPanelView() {
        if( homeTicketPanel.activeSelf && homePanel.activeSelf ) {
            HideNewsFeedPanelView();
            HideShopFeedPanelView();
            homeTicketPanel.GetComponent<TicketController>().Show();
        }
    }

    /// <summary>
    /// Same pattern for the shop: it needs both panels active, and the news and ticket views are
    /// hidden before ShopController.Show.
    /// </summary>
    internal void ShowShopFeedPanelView() {
        if( homeShopPanel.activeSelf && homePanel.activeSelf ) {
            HideNewsFeedPanelView();
            HideTicketFeedPanelView();
            homeShopPanel.GetComponent<ShopController>().Show();
        }
    }
    #region Hide
    /// <summary>
    /// These three Hide calls run on every home switch through DisableAllHomePanels, even when the
    /// view was not open.
    /// </summary>
    internal void HideNewsFeedPanelView() {
        homeSocialFeedsPanel.GetComponent<NewsFeedController>().Hide();
    }
    internal void HideTicketFeedPanelView() {
        homeTicketPanel.GetComponent<TicketController>().Hide();
    }
    internal void HideShopFeedPanelView() {
        homeShopPanel.GetComponent<ShopController>().Hide();
    }
    #endregion

    internal void ShowShareAppPanel() {
    }
    /// <summary>
    /// A guest gets the sign-up popup. Otherwise the profile is shown, filled from LoginManager and
    /// copied into DashboardManager's draft fields, which validation and EditProfile later read.
    /// </summary>
    internal void ShowProfilePanel() {
        if( LoginManager.instance.IsGuestUser ) {
            PopUpManager.instance.Show( null, "Please sign up to use this feature.", GameManager.instance.OnPopupOkBtnCallBack );
        }
        else {
            DisableAllPanels();
            GameManager.instance.GameObjectVisibility( true, profilePanel );
            ShowUserDetailPanel();
            SyncUserDetails();
        }
    }

    internal void ShowShareAppPanelWithoutTransition() {
    }

    /// <summary>
    /// Sub-pages are hidden and the container is shown, so opening settings always lands on the
    /// list rather than the last sub-page.
    /// </summary>
    internal void ShowSettingPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.SETTING_PANEL );
        DisableAllPanels();
        DisableAllSettingsPanels();
        GameManager.instance.GameObjectVisibility( true, settingPanel, settingPanelContainer );
    }

    /// <summary>
    /// The panel opens at once, and its rows are rebuilt only after GetLeaderboardRanking succeeds.
    /// </summary>
    internal void ShowLeaderBoardPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.LEADERBOARD_PANEL );
        DisableAllPanels();
        GameManager.instance.GameObjectVisibility( true, leaderBoardPanel );
        DashBoardWSHandler.Instance.GetLeaderboardRanking( OnSuccessGetLeaderboardServer );
    }

    void OnSuccessGetLeaderboardServer() {
        AddItemsToLDVertScrollList();
    }
    #endregion

    #region Settings Panel Controllers
    /// <summary>
    /// Each settings sub-page setter marks SETTING_SUBPANEL, hides its siblings and the container,
    /// then shows its own page.
    /// </summary>
    internal void ShowFAQsPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.SETTING_SUBPANEL );
        DisableAllSettingsPanels();
        GameManager.instance.GameObjectVisibility( true, faqsPanel );
    }

    internal void ShowPrivacyPolicyPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.SETTING_SUBPANEL );
        DisableAllSettingsPanels();
        GameManager.instance.GameObjectVisibility( true, privacyPolicyPanel );
    }

    internal void ShowTermsNConditionsPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.SETTING_SUBPANEL );
        DisableAllSettingsPanels();
        GameManager.instance.GameObjectVisibility( true, termsNConditionsPanel );
    }

    internal void ShowContactUsPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.SETTING_SUBPANEL );
        DisableAllSettingsPanels();
        GameManager.instance.GameObjectVisibility( true, contactUsPanel );
    }

    internal void ShowAboutUsPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.SETTING_SUBPANEL );
        DisableAllSettingsPanels();
        GameManager.instance.GameObjectVisibility( true, aboutUsPanel );
    }
    #endregion

    #region Profile Panel Controllers

    /// <summary>
    /// Sets status PROFILE_PANEL and refreshes the input fields from LoginManager, so unsaved edits
    /// from an earlier visit are overwritten.
    /// </summary>
    internal void ShowUserDetailPanel() {
        ScreenManager.SetDashBoardScrStatus( Enums.DASHBOARD_SCR_STATUS.PROFILE_PANEL );
        DisableAllPanels();
        GameManager.instance.GameObjectVisibility( true, profilePanel );
        SetProfileInputValues();
    }

    void OnGetSuccessDreamTeamServer() {

    }

    /// <summary>
    /// The phone field is filled here but stays non-interactable in both edit and save modes.
    /// </summary>
    void SetProfileInputValues() {
        userProfile_IF_EmailId.text = LoginManager.instance.userEmail;
        userProfile_IF_PhoneNo.text = LoginManager.instance.registerPhoneNo;
        userProfile_IF_Place.text = LoginManager.instance.location;
        userProfile_IF_UserName.text = LoginManager.instance.userName;
    }

    #endregion

    #region Show Messages & Loader

    /// <summary>
    /// Input is blocked while the popup is up; RemoveMessagePopup unblocks it and clears the text.
    /// </summary>
    public void ShowMessagePopup( string message ) {
        DashboardManager.instance.BlockInput();
        messageText.text = message;
        GameManager.instance.GameObjectVisibility( true, messagePopup );
    }
    public void RemoveMessagePopup() {
        DashboardManager.instance.UnBlockInput();
        messageText.text = string.Empty;
        GameManager.instance.GameObjectVisibility( false, messagePopup );
    }
    #region IErrorMsgNLoader implementation
    /// <summary>
    /// ShowLoader and HideLoader pair BlockInput with UnBlockInput, in the same way the message
    /// popup does.
    /// </summary>
    public void ShowLoader() {
        DashboardManager.instance.BlockInput();
        GameManager.instance.GameObjectVisibility( true, loader );
    }
    public void HideLoader() {
        DashboardManager.instance.UnBlockInput();
        GameManager.instance.GameObjectVisibility( false, loader );
    }
    #endregion

    #endregion

    #region User Profile Panel
    internal void ShowProfileTransition() {

    }
    internal void HideProfileTransition() {

    }
    internal void ShowUserProfileSaveMode() {
        profileEditBtn.SetActive( false );
        profileSaveBtn.SetActive( true );
        userProfile_IF_UserName.interactable = true;
        userProfile_IF_PhoneNo.interactable = false;
        userProfile_IF_Place.interactable = true;
        if( LoginManager.instance.userEmail.Length > 3 )
            userProfile_IF_EmailId.interactable = false;
        else
            userProfile_IF_EmailId.interactable = true;
    }
    /// <summary>
    /// Read-only view: the edit button is shown and all four fields are locked.
    /// </summary>
    internal void ShowUserProfileEditMode() {
        profileEditBtn.SetActive( true );
        profileSaveBtn.SetActive( false );
        userProfile_IF_UserName.interactable = false;
        userProfile_IF_EmailId.interactable = false;
        userProfile_IF_PhoneNo.interactable = false;
        userProfile_IF_Place.interactable = false;
    }

    internal void HideEditBtn() {
        profileEditBtn.SetActive( false );
        profileSaveBtn.SetActive( false );
    }

    /// <summary>
    /// Seeds the draft fields from the saved login values, so a field the user never touches
    /// compares equal and passes validation unchecked.
    /// </summary>
    internal void SyncUserDetails() {
        DashboardManager.instance.userProfileUserName = LoginManager.instance.userName;
        DashboardManager.instance.userProfilePlace = LoginManager.instance.location;
        DashboardManager.instance.userProfileEmailId = LoginManager.instance.userEmail;
    }

    /// <summary>
    /// On valid input, the normal path sends the draft values to EditProfile and continues in
    /// OnEditProfileSucessServer; testing mode goes through UserProfilePanelCo instead. Invalid
    /// input shows errorResp in the message popup.
    /// </summary>
    internal void UserProfilePanel_ParametersCheck() {
        if( IsValidateUserProfilePanelNew() ) {
            if( !isTesting ) {
                dashBoardWSHandler.EditProfile( DashboardManager.instance.userProfileUserName,
                                                DashboardManager.instance.userProfileEmailId,
                                                DashboardManager.instance.userProfilePlace,
                                                OnEditProfileSucessServer );
            }
            else {
                StartCoroutine( UserProfilePanelCo() );
            }
        }
        else {
            ShowMessagePopup( errorResp );
        }
    }

    /// <summary>
    /// The name labels refresh before the return to the home panel.
    /// </summary>
    void OnEditProfileSucessServer() {
        UpdateUserName();
        UserProfile_Response( true );
    }

    /// <summary>
    /// A field that still equals its stored login value is not checked at all. For example, name
    /// unchanged and location changed to "" sets "Please Enter Your Location" and returns false.
    /// </summary>
    bool IsValidateUserProfilePanelNew() {
        // Each changed field is checked, in the order name, then location, then email; the first
        // one refused sets errorResp.
        if( (LoginManager.instance.userName != DashboardManager.instance.userProfileUserName) ) {
            if( DashboardManager.instance.userProfileUserName == string.Empty ) {
                errorResp = "Please Enter Your UserName";
                return false;
            }
        }
        if( LoginManager.instance.location != DashboardManager.instance.userProfilePlace ) {
            if( DashboardManager.instance.userProfilePlace == string.Empty ) {
                errorResp = "Please Enter Your Location";
                return false;
            }
        }
        // A changed email must be non-empty and pass Validate.IsEmail; a valid one returns true at
        // once, since no other field is checked after it.
        if( LoginManager.instance.userEmail != DashboardManager.instance.userProfileEmailId ) {
            if( DashboardManager.instance.userProfileEmailId != string.Empty ) {
                if( Validate.IsEmail( DashboardManager.instance.userProfileEmailId ) ) {
                    return true;
                }
                else {
                    errorResp = "Please Enter Valid EmailId !!!";
                    return false;
                }
            }
            else {
                errorResp = "Please Enter Valid EmailId !!!";
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// true returns to the home panel; false leaves the current panel and shows a retry message.
    /// </summary>
    internal void UserProfile_Response( bool status ) {
        if( status ) {
            ShowHomePanel();
        }
        else {
            ShowMessagePopup( "TRY AGAIN !!!" );
        }
    }

    /// <summary>
    /// Waits waitTime and then reports success, without a server call or a name refresh.
    /// </summary>
    IEnumerator UserProfilePanelCo() {
        yield return new WaitForSeconds( waitTime );
        UserProfile_Response( true );
    }
    #endregion

    void OnApplicationPause( bool pauseStatus ) {
        if( pauseStatus ) {
        }
    }

    /// <summary>
    /// Escape on the home content panel, with the menu closed, opens the exit panel; on any other
    /// screen it returns to the home panel.
    /// </summary>
    void Update() {
        if( Input.GetKeyDown( KeyCode.Escape ) ) {
            if( homeContentPanel.activeInHierarchy && !menuPanel.activeInHierarchy ) {
                exitPanel.SetActive( true );
            }
            else {
                ShowHomePanel();
            }
        }
    }
}

/// <summary>
/// Holds one game entry with read-only properties and can download its image, calling back once the
/// texture is ready.
/// </summary>
[System.Serializable]
public class GameEntity {
    string id;
    string name;
    string playStoreLink;
    string imgLink;
    Texture2D imgTexture = null;
    bool isImgLoaded = false;
    CallBack callBack;
    /// <summary>
    /// With isLoadImg true, the image download starts inside the constructor; this overload has no
    /// callback until OnImageLoad or LoadImgTexture(CallBack) sets one.
    /// </summary>
    public GameEntity( string id, string name, string playStoreLink, string imgLink, bool isLoadImg ) {
        this.id = id;
        this.name = name;
        this.playStoreLink = playStoreLink;
        this.imgLink = imgLink;
        if( isLoadImg ) {
            LoadImgTexture();
        }
    }
    public GameEntity( string id, string name, string playStoreLink, string imgLink, bool isLoadImg, CallBack _callBack ) {
        this.id = id;
        this.name = name;
        this.playStoreLink = playStoreLink;
        this.imgLink = imgLink;
        this.callBack = _callBack;
        if( isLoadImg ) {
            LoadImgTexture();
        }
    }

    public string Id {
        get { return id; }
    }
    public string Name {
        get { return name; }
    }
    public string PlayStoreLink {
        get { return playStoreLink; }
    }
    public string ImgLink {
        get { return imgLink; }
    }
    public Texture2D ImgTexture {
        get { return imgTexture; }
    }
    public bool IsImgLoaded {
        get { return isImgLoaded; }
    }
    /// <summary>
    /// The setter adds to the delegate with +=, so each assignment adds a listener; the getter
    /// returns the combined delegate.
    /// </summary>
    public CallBack OnImageLoad {
        get {
            return this.callBack;
        }
        set { this.callBack += value; }
    }
    /// <summary>
    /// An empty or null link only logs an error, so isImgLoaded stays false and no callback fires.
    /// </summary>
    void LoadImgTexture() {
        if( imgLink != null && !imgLink.Equals( string.Empty ) ) {
            UnityWWW _uWww = new UnityWWW( imgLink, OnGetRes );
            _uWww.Start();
            _uWww = null;
        }
        else {
            Debug.LogError( name + "imgLink in null or empty" );
        }
    }

    /// <summary>
    /// Unlike the OnImageLoad setter, this overload replaces any earlier callbacks with _callBack
    /// before starting the download.
    /// </summary>
    public void LoadImgTexture( CallBack _callBack ) {
        callBack = _callBack;
        if( imgLink != null && !imgLink.Equals( string.Empty ) ) {
            UnityWWW _uWww = new UnityWWW( imgLink, OnGetRes );
            _uWww.Start();
            _uWww = null;
        }
        else {
            Debug.LogError( name + "imgLink in null or empty" );
        }
    }

    /// <summary>
    /// On success, the texture is stored, isImgLoaded is set and the callback runs; on failure,
    /// only the error code and message are logged. rInfo is disposed in both cases.
    /// </summary>
    void OnGetRes( ResponseInfo rInfo ) {
        Debug.Log( "LoadImgTexture:OnGetRes" );
        if( rInfo.www != null && rInfo.www.error == null ) {
            this.imgTexture = rInfo.www.texture;
            this.isImgLoaded = true;

            if( callBack != null ) {
                callBack();
            }
        }
        else {
            Debug.LogError( "ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr );
        }
        rInfo.Dispose();
        rInfo = null;
    }
}

/// <summary>
/// One leaderboard row, with points and ranking kept as strings exactly as received.
/// </summary>
public class LeaderboardEntity {
    private string userId;
    private string points;
    private string userName;
    private string ranking;
    private bool isSelfUser;
    public LeaderboardEntity( string userId, string points, string userName, string ranking ) {
        this.userId = userId;
        this.points = points;
        this.userName = userName;
        this.ranking = ranking;

        // isSelfUser is true only when the id matches the logged-in user's id; userId must not be
        // null, because Equals is called on it.
        if( userId.Equals( LoginManager.instance.userId ) )
            isSelfUser = true;
    }
    public string UserId {
        get { return userId; }
    }
    public string Points {
        get { return points; }
    }
    public string UserName {
        get { return userName; }
    }
    public string Ranking {
        get { return ranking; }
    }
    public bool IsSelfUser {
        get { return isSelfUser; }
    }
}

/// <summary>
/// BatsmenEntity and the classes below are plain public-field data holders that hold their scores
/// and counts as strings.
/// </summary>
public class BatsmenEntity {
    public string name;
    public string out_desc;
    public string runs;
    public string balls;
    public string fours;
    public string sixers;
}
/// <summary>
/// Batting and Bowling share the team fields and differ only in their list of batsmen or bowlers.
/// </summary>
public class Batting {
    public string team_name;
    public string team_id;
    public string team_score;
    public List<BatsmenEntity> BatsmenList;
}
public class BowlerEntity {
    public string name;
    public string overs;
    public string maidens;
    public string runs;
    public string wickets;
    public string noballs;
    public string wides;
}
public class Bowling {
    public string team_name;
    public string team_id;
    public string team_score;
    public List<BowlerEntity> BowlerList;
}

/// <summary>
/// The totals start as empty strings, while the PlayerStats leaders stay null until assigned.
/// </summary>
public class GLStats {
    public string totalRuns = string.Empty;
    public string fiftyCount = string.Empty;
    public string hundredCount = string.Empty;
    public string totalFours = string.Empty;
    public string totalSixes = string.Empty;
    public string totalWickets = string.Empty;
    public PlayerStats maxFours;
    public PlayerStats maxSixes;
    public PlayerStats mostRuns;
    public PlayerStats highestScore;
    public PlayerStats mostWickets;
}

/// <summary>
/// One match, holding its venue, its team list, its per-innings scorecards and a mini score.
/// </summary>
public class MatchEntity {
    public string match_id;
    public string series_id;
    public string series_name;
    public string match_desc;
    public string type;
    public string start_timestamp;
    public string end_time;
    public string day_night;
    public string state;
    public string status;
    public string tossstatus;
    public string toss_winner_id;
    public string winning_team_id;
    public VenueEntity venue;
    public List<ScoreTeamEntity> ScoreTeamList;
    public List<ScorecardEntity> ScorecardList;
    public MiniScore miniScore;
}

public class MiniScore {
    public Batting batting;
    public Bowling bowling;
}

/// <summary>
/// A leader entry: player name, the counted value as a string and the team name, all empty by
/// default.
/// </summary>
public class PlayerStats {
    public string name = string.Empty;
    public string count = string.Empty;
    public string teamName = string.Empty;
}

public class ScoreTeamEntity {
    public string id;
    public string name;
    public string short_name;
}
/// <summary>
/// One innings: the batting team, its score, wickets and overs, and the batsmen and bowler lists
/// for that innings.
/// </summary>
public class ScorecardEntity {
    public string innings_id;
    public string bat_team_id;
    public string bat_team_name;
    public string score;
    public string wickets;
    public string overs;
    public List<BatsmenEntity> BatsmenList;
    public List<BowlerEntity> bowlerList;
}
