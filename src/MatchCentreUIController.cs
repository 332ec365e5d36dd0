/*
 * Drives the match-centre screen. Each Show method hides every match-centre panel, shows one panel
 * plus the dashboard's match-centre container and marks its nav tab (0 to 4). Every panel except
 * the points tally also loads a web widget through WebMediator. Update keeps the WebMediator
 * object active while a web-backed panel is visible and hides the web view otherwise; OnDisable
 * hides it as well. The home panel hides the nav bar and restores the settings button, while child
 * panels show the nav bar and a back button.
 */
using UnityEngine;

public class MatchCentreUIController : MonoBehaviour {

	public GameObject scoreUpdatePanel;
	public GameObject pointsTallyPanel;
	public GameObject scoreCardPanel;
	public GameObject gLStatsPanel;
    public GameObject tStats;
    public GameObject mHomePanel;
    public GameObject mcNavPanel;

    public DashboardUIController dashboardUICntrl;
	public PlayerUIController playerUICntrl;
    public MCNavTabHandler mcNavHndrl;

    /// <summary>
    /// Found by name in Start, so Update relies on Start having run first.
    /// </summary>
    private GameObject webMediator;
    

	void Start()
	{
        WebMediator.Install();

        scoreCardPanel.GetComponent<ScoreCardController>().SetUI();

        webMediator = GameObject.Find("WebMediator");
    }

	void Update()
	{
	    // The points tally and home panels are not part of this check, so opening either one hides
	    // the web view on the next frame.
	    if (scoreUpdatePanel.activeInHierarchy || scoreCardPanel.activeInHierarchy || gLStatsPanel.activeInHierarchy || tStats.activeInHierarchy)
                webMediator.SetActive(true);
            else 
                WebMediator.Hide();
    }
    private void OnDisable()
    {
        WebMediator.Hide();
    }

    void ActivateWebView (string url)
	{
        // The page loads before the margins are set and the view is shown.
        WebMediator.LoadUrl(url);
        // The second margin scales with screen height using integer division: on a 1920-pixel-tall
        // screen it is 1920 / 3 - 50 = 590.
        WebMediator.SetMargin(10, Screen.height / 3 - 50, 10, 60);
        WebMediator.Show();
    }

    #region MC Panel

    /// <summary>
    /// Also hides the player-detail profile and score card scroll that PlayerUIController owns, so
    /// they do not stay over the newly shown panel.
    /// </summary>
    void DisableAllMatchCentrePanels()
	{
        playerUICntrl.HidePlayerDetailProfilePanelOnMatchCentre ();
        playerUICntrl.HideScoreCardScroll();
        GameManager.instance.GameObjectVisibility(false, scoreUpdatePanel, pointsTallyPanel, scoreCardPanel, gLStatsPanel, tStats, mHomePanel);
	}

    internal void ShowMCHomePanel()
    {
        DisableAllMatchCentrePanels();
        GameManager.instance.GameObjectVisibility(true, mHomePanel);
        HideMCNavPanel(); 
    }

    internal void ShowScoreUpdatePanel()
    {
        ActivateWebView("https://widget.cricketapi.com/widget_v2/recent_matches/?season_key=iplt20_2017&key=YOUR_CRICKETAPI_KEY&theme_css=gl_theme");
        DisableAllMatchCentrePanels();

        GameManager.instance.GameObjectVisibility(true, scoreUpdatePanel, dashboardUICntrl.homeMatchCentrePanel);
        ShowMCNavPanel();
        // Tab indexes 0 to 4 correspond, in this class, to score update, points tally, score card,
        // GL stats and TL stats.
        mcNavHndrl.SetBtnActiveState(0);
    }

    internal void ShowPointsTallyPanel()
	{
		DisableAllMatchCentrePanels ();
		GameManager.instance.GameObjectVisibility (true, pointsTallyPanel , dashboardUICntrl.homeMatchCentrePanel);

        ShowMCNavPanel();
        mcNavHndrl.SetBtnActiveState(1);

		// Fetches data every time the panel opens, but PointsTallyController builds its rows only
		// on the first successful callback.
		FindObjectOfType<GetCricketAPI> ().GetPointsTally (OnPointTallyServerSuccess);
    }

    private void OnPointTallyServerSuccess()
	{
		pointsTallyPanel.GetComponent<PointsTallyController> ().SetUI ();
	}

    internal void ShowScoreCardPanel()
    {
        DisableAllMatchCentrePanels();
        GameManager.instance.GameObjectVisibility(true, scoreCardPanel, dashboardUICntrl.homeMatchCentrePanel);

        ShowMCNavPanel();
        mcNavHndrl.SetBtnActiveState(2);

        // Shows the score card scroll again right after DisableAllMatchCentrePanels hid it.
        playerUICntrl.ShowScoreCardScroll ();
        ActivateWebView ("https://widget.cricketapi.com/widget_v2/recent_matches/gl/?season_key=iplt20_2017&key=YOUR_CRICKETAPI_KEY&theme_css=gl_theme");
    }

    internal void ShowGLStatsPanel()
    {
        DisableAllMatchCentrePanels();
        GameManager.instance.GameObjectVisibility(true, gLStatsPanel, dashboardUICntrl.homeMatchCentrePanel);

        ShowMCNavPanel();
        mcNavHndrl.SetBtnActiveState(3);
        ActivateWebView("https://widget.cricketapi.com/widget_v2/series/iplt20_2017/team/gl/stats/?key=YOUR_CRICKETAPI_KEY&&theme_css=gl_theme");
    }

    internal void ShowTLStats()
    {
        DisableAllMatchCentrePanels();
        GameManager.instance.GameObjectVisibility(true, tStats, dashboardUICntrl.homeMatchCentrePanel);

        ShowMCNavPanel();
        mcNavHndrl.SetBtnActiveState(4);
        ActivateWebView("https://widget.cricketapi.com/widget_v2/series/iplt20_2017/stats/?key=YOUR_CRICKETAPI_KEY&show_stats=1&theme_css=gl_theme");
    }
    
    /// <summary>
    /// Child panels set the dashboard status to MATCHCENTRECHILD_PANEL and show the back button.
    /// HideMCNavPanel restores MATCHCENTRE_PANEL and the settings button.
    /// </summary>
    private void ShowMCNavPanel()
    {
        ScreenManager.SetDashBoardScrStatus(Enums.DASHBOARD_SCR_STATUS.MATCHCENTRECHILD_PANEL);
        dashboardUICntrl.ShowBackBtn();
        GameManager.instance.GameObjectVisibility(true, mcNavPanel);
    }

    private void HideMCNavPanel()
    {
        ScreenManager.SetDashBoardScrStatus(Enums.DASHBOARD_SCR_STATUS.MATCHCENTRE_PANEL);
        dashboardUICntrl.ShowSettingBtn();
        GameManager.instance.GameObjectVisibility(false, mcNavPanel);
    }
    #endregion

    /// <summary>
    /// Clears both the dashboard home panels and the match-centre panels, opens the match-centre
    /// container, then opens the score update tab.
    /// </summary>
    internal void ShowScoreUpdateOnMoreDetailBtnClick()
    {
        dashboardUICntrl.DisableAllHomePanels();
        DisableAllMatchCentrePanels();
        dashboardUICntrl.ShowMatchCentrePanel();
        ShowScoreUpdatePanel();
    }
}
