/*
 * Routes dashboard button and input-field events to the DashboardUIController for showing panels,
 * to the shared DashboardManager instance for storing profile text, and to Application.OpenURL for
 * outside pages. For each profile field, a value change copies the text into DashboardManager. A
 * click plays the profile transition only while the field has focus. End-edit hides the transition
 * once focus has left, and acts on the stored copy when it is empty. Several menu buttons also
 * request an interstitial ad through AdMobController.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DashboardController : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; every handler here dereferences it, so an unassigned reference throws
    /// on the first event.
    /// </summary>
    public DashboardUIController dashBoardUIController;

    #region LEFT PANEL

    public void OnClickFAQs()
    {
        dashBoardUIController.ShowFAQsPanel();
    }

    public void OnClickPrivacyPolicy()
    {
        dashBoardUIController.ShowPrivacyPolicyPanel();
    }

    public void OnClickTermsNConditions()
    {
        dashBoardUIController.ShowTermsNConditionsPanel();
    }


    public void OnClickContactUs()
    {
        dashBoardUIController.ShowContactUsPanel();
    }

    public void OnClickAboutUs()
    {
        dashBoardUIController.ShowAboutUsPanel();
    }

    public void OkClick()
    {
        dashBoardUIController.RemoveMessagePopup();
    }

    #endregion

    // Profile

    public void UserProfile_UserName_Click()
    {
        // Guards against clicks that do not focus the field, which leave the transition unchanged.
        if (dashBoardUIController.userProfile_IF_UserName.isFocused)
        {
            dashBoardUIController.ShowProfileTransition();
        }
    }

    public void UserProfile_UserName_OnValueChanged(string inputText)
    {
        // End-edit tests this stored copy, not the field's text, for emptiness, so it has to be
        // updated on every change.
        DashboardManager.instance.userProfileUserName = inputText;
    }

    public void UserProfile_EmailId_Click()
    {
        if (dashBoardUIController.userProfile_IF_EmailId.isFocused)
        {
            dashBoardUIController.ShowProfileTransition();
        }
    }

    public void UserProfile_EmailID_OnValueChanged(string inputText)
    {
        DashboardManager.instance.userProfileEmailId = inputText;
    }

    public void UserProfile_PhoneNo_Click()
    {
        if (dashBoardUIController.userProfile_IF_PhoneNo.isFocused)
        {
            dashBoardUIController.ShowProfileTransition();
        }
    }

    public void UserProfile_PhoneNo_OnValueChanged(string inputText)
    {
        DashboardManager.instance.userProfilePhoneNo = inputText;
    }

    public void UserProfile_Place_Click()
    {
        if (dashBoardUIController.userProfile_IF_Place.isFocused)
        {
            dashBoardUIController.ShowProfileTransition();
        }
    }

    public void UserProfile_Place_OnValueChanged(string inputText)
    {
        DashboardManager.instance.userProfilePlace = inputText;
    }

    public void UserProfile_UserName_OnEndEdit()
    {
        // Hides the transition only once focus has left the field; while it is still focused the
        // transition stays up.
        if (!dashBoardUIController.userProfile_IF_UserName.isFocused)
        {
            dashBoardUIController.HideProfileTransition();
        }
        // An empty stored name makes the field's GameObject go through GameObjectVisibility with
        // false and then true, in that order, within this one call.
        if (string.IsNullOrEmpty(DashboardManager.instance.userProfileUserName))
        {
            GameManager.instance.GameObjectVisibility(false, dashBoardUIController.userProfile_IF_UserName.gameObject);
            GameManager.instance.GameObjectVisibility(true, dashBoardUIController.userProfile_IF_UserName.gameObject);
        }
    }

    public void UserProfile_EmailID_OnEndEdit()
    {
        if (!dashBoardUIController.userProfile_IF_EmailId.isFocused)
        {
            dashBoardUIController.HideProfileTransition();
        }
        // Same empty-value handling as the user name field, applied to the email field.
        if (string.IsNullOrEmpty(DashboardManager.instance.userProfileEmailId))
        {
           GameManager.instance.GameObjectVisibility(false, dashBoardUIController.userProfile_IF_EmailId.gameObject);
           GameManager.instance.GameObjectVisibility(true, dashBoardUIController.userProfile_IF_EmailId.gameObject);
        }
    }

    public void UserProfile_PhoneNo_OnEndEdit()
    {

        if (!dashBoardUIController.userProfile_IF_PhoneNo.isFocused)
        {
            dashBoardUIController.HideProfileTransition();
        }
        // Same empty-value handling, applied to the phone number field.
        if (string.IsNullOrEmpty(DashboardManager.instance.userProfilePhoneNo))
        {
            GameManager.instance.GameObjectVisibility(false, dashBoardUIController.userProfile_IF_PhoneNo.gameObject);
            GameManager.instance.GameObjectVisibility(true, dashBoardUIController.userProfile_IF_PhoneNo.gameObject);
        }

    }

    public void UserProfile_Place_OnEndEdit()
    {
        if (!dashBoardUIController.userProfile_IF_Place.isFocused)
        {
            dashBoardUIController.HideProfileTransition();
        }
        // Same empty-value handling, applied to the place field.
        if (string.IsNullOrEmpty(DashboardManager.instance.userProfilePlace))
        {
            GameManager.instance.GameObjectVisibility(false, dashBoardUIController.userProfile_IF_Place.gameObject);
            GameManager.instance.GameObjectVisibility(true, dashBoardUIController.userProfile_IF_Place.gameObject);
        }
       
    }

    public void UserProfile_SaveBtn_Click()
    {
        // Both calls run unconditionally, so the panel returns to edit mode whatever the parameter
        // check finds.
        dashBoardUIController.UserProfilePanel_ParametersCheck();
        dashBoardUIController.ShowUserProfileEditMode();
    }

    public void UserProfile_EditBtn_Click()
    {
        // The order matters here: switch to save mode first, then focus the user name field, then
        // play the transition that the other click handlers show only for a focused field.
        dashBoardUIController.ShowUserProfileSaveMode();
        DashboardManager.instance.SetFoucsOnInputField(dashBoardUIController.userProfile_IF_UserName);
        dashBoardUIController.ShowProfileTransition();

    }

    public void UserProfile_BackBtn_Click()
    {
        // Back skips the parameter check, and nothing here clears the values already copied into
        // DashboardManager.
        dashBoardUIController.ShowUserProfileEditMode();
    }

    #region Menu Panel

    public void YoutubeBtn_Click()
    {
        // Hands the address to the platform, which opens it outside the app.
        Application.OpenURL("https://www.youtube.com/channel/UCexampleteamchannel");
    }

    public void InstagramBtn_Click()
    {
        Application.OpenURL("https://www.instagram.com/exampleteam/");
    }

    public void WebsiteBtn_Click()
    {
        Application.OpenURL("http://www.exampleteam.example/");
    }


    /// <summary>
    /// Shows the same panel as MatchCentreBtn_Click.
    /// </summary>
    public void ContestBtn_Click()
    {
        dashBoardUIController.ShowMatchCentrePanel();
    }

    public void TeamBtn_Click()
    {
        dashBoardUIController.ShowMelretecLions();
    }

    public void ScheduleBtn_Click()
    {
        dashBoardUIController.ShowSchedulePanel();
        // The schedule panel is shown before the ad request; LatestNewsBtn_Click uses the opposite
        // order.
        AdMobController.instance.ShowInterstatialAds();
    }

    public void TicketBtn_Click()
    {
        Application.OpenURL("http://tickets.exampleteam.example/tickets");
    }

    public void PredictaBtn_Click()
    {
        // The URL is opened before the ad is requested.
        Application.OpenURL("http://predict.exampleteam.example/s/example");
        AdMobController.instance.ShowInterstatialAds();
    }

    public void LatestNewsBtn_Click()
    {
        // Here the ad is requested before the news panel is shown.
        AdMobController.instance.ShowInterstatialAds();
        dashBoardUIController.ShowNewsPanel();
    }

    public void MatchCentreBtn_Click()
    {
        dashBoardUIController.ShowMatchCentrePanel();
    }

    public void GullyCricketBtn_Click()
    {
        // Despite the button's name, this shows the trivia content.
        dashBoardUIController.ShowTriviaContent();
    }

    public void ShopBtn_Click()
    {
        dashBoardUIController.ShowShopPanel();
    }

    public void ExploreBtn_Click()
    {
        // Returns the dashboard to its home panel.
        dashBoardUIController.ShowHomePanel();
    }


    #endregion

}
