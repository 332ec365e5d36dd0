/*
 * Opens and closes the side menu through a CustomTransition on the main camera. Showing blocks
 * dashboard input, activates the menu and blocker, and hides the news, ticket and shop feed views.
 * Hiding unblocks input, then after transitionTime deactivates the menu and restores those feeds.
 * Each menu button calls MenuTransition and opens a dashboard panel, and several also show an
 * interstitial ad after transitionTime.
 */
using UnityEngine;

public class MenuTabController : MonoBehaviour {

    public Camera mainCam;
	public GameObject blocker;

	public DashboardUIController dashUIController;

    CustomTransition mainCamTransition;
	public float transitionTime = 0.205f;

	void Start () 
	{
        mainCamTransition = mainCam.GetComponent<CustomTransition>();
        // Caches the transition, then deactivates the menu. Start runs only once, so later
        // SetActive(true) calls do not repeat this.
        gameObject.SetActive(false);
    }

		
    internal void ShowMenuTab ()
    {
		DashboardManager.instance.BlockInput ();
        gameObject.SetActive(true);
		blocker.SetActive (true);

        mainCamTransition.Show (null);

		dashUIController.HideNewsFeedPanelView ();
		dashUIController.HideTicketFeedPanelView ();
		dashUIController.HideShopFeedPanelView ();
    }


    internal void HideMenuTab ()
    {
		DashboardManager.instance.UnBlockInput ();
		blocker.SetActive (false);

        mainCamTransition.Hide (null);


		// Deactivation and feed restore wait transitionTime (0.205 s by default), so the menu
		// stays active while the camera transition plays.
		Invoke ("ShowNFViews", transitionTime);
    }


    /// <summary>
    /// Chooses the direction from the camera transition's IsShown and hides any web view first in
    /// both cases.
    /// </summary>
    public void MenuTransition()
	{
        WebMediator.Hide();
		if (mainCamTransition.IsShown) 
		{
			HideMenuTab ();
			return;
		} 
		
		ShowMenuTab ();
    }

	void ShowNFViews()
	{
		gameObject.SetActive(false);
		dashUIController.ShowNewsFeedPanelView ();
		dashUIController.ShowTicketFeedPanelView ();
		dashUIController.ShowShopFeedPanelView ();
	}
    
    /// <summary>
    /// MenuTransition toggles, so these buttons close the menu only when it is shown; if it were
    /// hidden, they would open it.
    /// </summary>
    public void HomeBtn_Click()
    {
        MenuTransition();
        dashUIController.ShowHomePanel();
    }

    public void MatchCentreBtn_Click()
    {
        MenuTransition();
        dashUIController.ShowMatchCentrePanel();
    }

    public void ScheduleBtn_Click()
    {
		// Scheduled before the menu toggles, so the ad appears transitionTime later, after the
		// close transition has had time to play.
		Invoke ("ShowInterstialAd", transitionTime) ;
        MenuTransition();
    	dashUIController.ShowSchedulePanel();
    }

    public void TicketBtn_Click()
    {
        MenuTransition();
        dashUIController.ShowTicketPanel();
    }


    public void TeamBtn_Click()
    {
    	MenuTransition();
    	dashUIController.ShowMelretecLions();
    }

    public void NewsBtn_Click()
    {
		Invoke ("ShowInterstialAd", transitionTime) ;
		MenuTransition();
		dashUIController.ShowNewsPanel();
    }

    public void NewsfeedBtn_Click()
    {
        MenuTransition();
        dashUIController.ShowNewsFeedPanel();
    }
    public void GullyCricketBtn_Click()
    {
        MenuTransition();
        dashUIController.ShowTriviaContent();
    }
    public void ProfileBtn_Click()
    {
		Invoke ("ShowInterstialAd", transitionTime) ;
    	MenuTransition();
    	dashUIController.ShowProfilePanel();
    }

	/// <summary>
	/// Opens the trivia ranking without toggling the menu.
	/// </summary>
	public void TriviaBtn_Click()
	{
		dashUIController.ShowTriviaRankingPanel();
	}

	public void ShareApp_Click()
	{
		dashUIController.ShowShareAppPanelWithoutTransition();
		new ShareApplication ("Home Eleven", "https://play.google.com/store/apps/details?id=com.example.teamapp");
	}

	void ShowShareAppPanel ()
	{
		dashUIController.ShowShareAppPanelWithoutTransition();
	}
    
    public void SettingBtn_Click()
    {
		Invoke ("ShowInterstialAd", transitionTime) ;
    	MenuTransition();
    	dashUIController.ShowSettingPanel();
    }

	/// <summary>
	/// Opens the home panel without toggling the menu.
	/// </summary>
	public void SmallIconClick()
	{
		dashUIController.ShowHomePanel();
	}

	public void LeaderBoardBtn_Click()
	{
		Invoke ("ShowInterstialAd", transitionTime) ;
		MenuTransition ();
		dashUIController.ShowLeaderBoardPanel();
	}

	public void PredictaBtn_Click()
	{
		Invoke ("ShowInterstialAd", transitionTime) ;
		MenuTransition ();
		dashUIController.ShowPredictaPanel();
	}

	public void GamesBtn_Click()
	{
		Invoke ("ShowInterstialAd", transitionTime) ;
		MenuTransition ();
		dashUIController.ShowGamesPanel();
	}

	public void ShopBtn_Click()
	{
		MenuTransition ();
		dashUIController.ShowShopPanel ();
	}

	/// <summary>
	/// Reached only through Invoke by name, so renaming this method breaks every ad call without a
	/// compile error.
	/// </summary>
	void ShowInterstialAd()
	{
		AdMobController.instance.ShowInterstatialAds ();
	}
}
