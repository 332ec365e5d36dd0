/*
 * Routes a back-button press to the screen before the current one, using the dashboard's screen
 * status and whether a player detail panel is open. The click entry checks the loader first. The
 * routing method then either closes the player detail or switches on the status and calls the
 * assigned UI controllers.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class AndroidBackBtnHandler : MonoBehaviour {

	public PlayerUIController playerUIController;

	public DashboardUIController dashBoardUIController;
	public MatchCentreUIController mCUICntrl;

	// Use this for initialization
	void Awake () {
		// A later instance only logs an error; the static reference keeps pointing at the first
		// one.
		if(instance == null)
		{
			instance = this;
		} else {
			Debug.LogError ("Trying to create another instance");
		}
	}
	
	public static AndroidBackBtnHandler instance;
	
	private float timeDiff = 0;
	// Update is called once per frame
	void Update () {
			
		
	}
	internal void OnBackBtn()
	{	
		// While a player detail panel is open, back closes it instead of leaving the current
		// dashboard screen.
		if(!DashboardManager.instance.IsPlayerDetailShown)
		{
			switch(ScreenManager.dashboardScrStatus)
			{
				case Enums.DASHBOARD_SCR_STATUS.HOME_PANEL:
					Application.Quit ();
					break;
				case Enums.DASHBOARD_SCR_STATUS.PROFILE_PANEL:
				case Enums.DASHBOARD_SCR_STATUS.SETTING_PANEL:
				case Enums.DASHBOARD_SCR_STATUS.LEADERBOARD_PANEL:
				case Enums.DASHBOARD_SCR_STATUS.TRIVIAHOME_PANEL:
				case Enums.DASHBOARD_SCR_STATUS.TRIVIAPROGRESS_PANEL:
				case Enums.DASHBOARD_SCR_STATUS.TRIVIARANKING_PANEL:
				case Enums.DASHBOARD_SCR_STATUS.PREDICTA_PANEL:
				case Enums.DASHBOARD_SCR_STATUS.GAMES_PANEL:
					{
						GoToHomePanel ();
						break;
					}
				case Enums.DASHBOARD_SCR_STATUS.SETTING_SUBPANEL:
					dashBoardUIController.ShowSettingPanel();
					break;
				case Enums.DASHBOARD_SCR_STATUS.MATCHCENTRECHILD_PANEL:
					mCUICntrl.ShowMCHomePanel();
					break;
				case Enums.DASHBOARD_SCR_STATUS.TRIVIARULES_PANEL:
					dashBoardUIController.ShowTriviaContentOnOkayClick ();
					break;
				default:
					Debug.LogError("Unhandled Back Button Code");
					break;
			}
		}else{
			playerUIController.HidePlayerDetailProfilePanel ();
			dashBoardUIController.ShowMelretecLions();
		}
	}

	void GoToHomePanel()
	{
        dashBoardUIController.ShowHomePanel();
	}
	
	public void OnBackBtn_Click()
	{
		// Presses are ignored while the loader is enabled.
		if(!LoaderManager.IsEnable)
		{
			OnBackBtn();
			
		}
	}
}
