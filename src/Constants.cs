/// <summary>
/// Holds the app's shared settings: the server endpoints and scene names, user-facing message
/// texts, and fixed player counts. APP_VERSION is the one non-const value; it starts empty and can
/// be set at runtime. Everything else is a compile-time constant, copied into calling code at build
/// time, so changing one means rebuilding its users.
/// </summary>
public class Constants
{
	public Constants ()
	{
	}
	
	public static string APP_VERSION = string.Empty;
	private const string BASE_URL = "https://api.fantasyteam.example";
	public const string LOGIN_URL = "https://api.fantasyteam.example/index";
	
	public const string SERVICE_URL = "https://api.fantasyteam.example/index";
	
	public const string LOGIN_SCENE = "UserLogin";
	public const string DASHBOARD_SCENE = "Dashboard";
	
	public const string GUEST_POPUP_TITLE = "Oops...";
	public const string GUEST_POPUP_MSG = "Please sign up to use this feature.";
	public const string APP_VERSION_EXPIRED_MSG = "This version of app is no longer supported. Please update.";
	
	public const string ONSUBMIT_SUCCESS_MSG = "Congratulations!! Team submission successful.";
	public const string PARSING_OR_FIREWALL_ERROR_MSG = "Oops!! Something went wrong from server.";

	public const int DREAM_TEAM_PLAYERS = 19;
	public const int BCCI_UNDER_22 = 6;
	public const int INDIAN_SENIOR_PLAYER = 6;
	public const int FOREIGN_PLAYER = 7;

	public const string TICKER_NEWS_URL = "http://m.cricbuzz.com/apis/rajk0t/news/list";
	public const string INTERNET_ISSUES_MSG = "Slow or No Internet Connection.";
	public const string COULD_NOT_SUBMIT_PREDICTION = "Could not predict right now.. Please try again";

	public const string COVERIMG_BASEURL = "http://i.cricketcb.com/i/stats/fw/640x320/img/";
}
