/// <summary>
/// Groups the app's shared enumerations for button states, player origin, nationality, login and
/// dashboard screens, player roles, team save status and flags. ORIGIN_TYPE, ROLE_TYPE and
/// TEAM_STATUS start at 1, so casting 0 to them gives no named member. IconLoader.GetFlag uses the
/// order of FLAGS as an index into its sprite array, so inserting or reordering entries changes
/// which sprite each country gets.
/// </summary>
public class Enums
{
    public enum BTN_STATE
    {
        SELECTED,
        UNSELECTED,
        HIDE
    }
    public enum ORIGIN_TYPE
    {
        INDIAN_NATIONAL = 1,
        BCCI_UNDER_22 = 2,
        FOREIGN = 3,

    }
    public enum NATIONALITY
    {
        INDIAN,
        INTERNATIONAL
    }

    public enum LOGIN_SCR_STATUS
    {
        ENTERMOBILE,
        VERIFYOTP,
    }

    public enum ROLE_TYPE
    {
        BAT = 1,
        BALL = 2,
        WICKET_KEEPER = 3,
        ALL_ROUNDER = 4
    }

    public enum DASHBOARD_SCR_STATUS
    {
        HOME_PANEL,
        PROFILE_PANEL,
        SETTING_PANEL,
        SETTING_SUBPANEL,
        LEADERBOARD_PANEL,
        TRIVIAHOME_PANEL,
        TRIVIAPROGRESS_PANEL,
        TRIVIARANKING_PANEL,
        TRIVIARULES_PANEL,
        PREDICTA_PANEL,
        MATCHCENTRE_PANEL,
        MATCHCENTRECHILD_PANEL,
        GAMES_PANEL
    }

    public enum TEAM_STATUS
    {
        SAVED = 1,
        SUBMITTED = 2
    }

    public enum FLAGS
    {
        India,
        SouthAfrica,
        Australia,
        Pakistan,
        England,
        NewZealand,
        SriLanka,
        Zimbabwe,
        Bangladesh,
        WestIndies,
        Afghanistan,
        Canada,
        Kenya,
        Netherlands,
        Nepal,
        Scotland,
        UnitedArabEmirates,
        FalklandIslands,
        HongKong,
        Italy
    }
}
