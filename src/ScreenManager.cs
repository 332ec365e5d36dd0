/// <summary>
/// Which screen and sign-up mode the app is in, shared across scenes.
/// </summary>
public static class ScreenManager
{
    public static Enums.NATIONALITY nationalityStatus = Enums.NATIONALITY.INDIAN;
    public static Enums.LOGIN_SCR_STATUS loginScrStatus = Enums.LOGIN_SCR_STATUS.ENTERMOBILE;
    public static Enums.DASHBOARD_SCR_STATUS dashboardScrStatus = Enums.DASHBOARD_SCR_STATUS.HOME_PANEL;
    /// <summary>
    /// Seconds before the OTP screen offers the e-mail option.
    /// </summary>
    public static float emailTimer = 30.0f;

    public static void SetNationalityStatus(Enums.NATIONALITY status)
    {
        nationalityStatus = status;
    }

    public static void SetLoginScrStatus(Enums.LOGIN_SCR_STATUS status)
    {
        loginScrStatus = status;
    }

    public static void SetDashBoardScrStatus(Enums.DASHBOARD_SCR_STATUS status)
    {
        dashboardScrStatus = status;
    }
}
