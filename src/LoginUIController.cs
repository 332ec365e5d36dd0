/*
 * Drives the login screens: phone entry, OTP entry and an email fallback popup. Each step checks
 * the input held in LoginManager, then asks LoginWSHandler to call the server. Results come back
 * through the *_Response methods, which move to the OTP panel, load the Dashboard scene or show a
 * message popup. Panels are switched by hiding all of them and then showing one. With isTesting
 * set, the phone and OTP calls are replaced by coroutines that report success after waitTime
 * seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoginUIController : MonoBehaviour, IErrorMsgNLoader
{
    [Header ("Panels")]
    public GameObject registerPanel;
    public GameObject resgisterOTPPanel;

    [Header ("Popup")]
    public GameObject messagePopup;
    public GameObject emailPopup;
    public GameObject emailMsg;
    public Text messageText;
    public Text emailTitleMsg;

    [Header ("Loader")]
    public GameObject loader;

    /// <summary>
    /// When true, the phone and OTP checks skip the server and succeed through RegisterPanelCo and
    /// RegisterOTPCo.
    /// </summary>
    public bool isTesting = false;

    /// <summary>
    /// Message from the last failed validation; the ParametersCheck methods show it in the popup.
    /// </summary>
    private string errorResp = string.Empty;
    /// <summary>
    /// Delay in seconds for the testing coroutines.
    /// </summary>
    private float waitTime = 0.25f;

    public LoginWSHandler loginWSHandler;

    [Header ("Input Fields")]
    public InputField register_IF_PhoneNo;
    public InputField registerOTP_IF_OTP;
    public InputField register_IF_EmailID;

    /// <summary>
    /// Registers this controller as the shared loader and error popup; in Awake, so it is set
    /// before any Start method in the scene runs.
    /// </summary>
    private void Awake ()
    {
        LoaderManager.loader = this;
        ErrorMsgManager.popup = this;
    }

    private void Start ()
    {
        // Every session starts in the domestic flow, where the email popup waits 30 seconds after
        // the OTP panel opens.
        ScreenManager.SetNationalityStatus (Enums.NATIONALITY.INDIAN);
        ScreenManager.emailTimer = 30.0f;
        emailTitleMsg.text = "We are unable to send OTP on your number";
        ShowRegisterPanel ();
        HideMsgTxt ();
    }

    /// <summary>
    /// Every Show method calls this first, so only one login panel is visible at a time.
    /// </summary>
    internal void DisableAllPanels ()
    {
        GameManager.instance.GameObjectVisibility (false,
            registerPanel, 
            resgisterOTPPanel
        );
    }

    /// <summary>
    /// Clears both the LoginManager variables and the phone and OTP fields; ShowMessagePopup calls
    /// this, so any popup wipes what the user typed.
    /// </summary>
    internal void ResetAllInputFieldValues ()
    {
        LoginManager.instance.ClearLocalVairablesReferenceValues ();
        ClearInputFieldTextValues ();
    }

    void ClearInputFieldTextValues ()
    {
        // The email field is not included here and keeps its text.
        LoginManager.instance.SetInputFieldValues (string.Empty,
            register_IF_PhoneNo,
            registerOTP_IF_OTP
        );
    }

    /// <summary>
    /// Returns to phone entry: records ENTERMOBILE, shows only the register panel and focuses the
    /// phone field.
    /// </summary>
    internal void ShowRegisterPanel ()
    {
        ScreenManager.SetLoginScrStatus (Enums.LOGIN_SCR_STATUS.ENTERMOBILE);
        DisableAllPanels ();
        GameManager.instance.GameObjectVisibility (true, registerPanel);
        LoginManager.instance.SetFoucsOnInputField (register_IF_PhoneNo);
        ShowRegisterPanelTransition ();
    }

    /// <summary>
    /// The international flow skips phone entry and opens the OTP panel straight away; with a 0.1
    /// second timer the email popup appears almost at once when no email is known.
    /// </summary>
    internal void InternationBtnClicked ()
    {
        ScreenManager.SetNationalityStatus (Enums.NATIONALITY.INTERNATIONAL);
        ScreenManager.emailTimer = 0.1f;
        emailTitleMsg.text = "Hi TEAM Supporter!";
        ShowRegisterOTPPanel ();
    }

    /// <summary>
    /// If no email is known yet, the email popup is scheduled after ScreenManager.emailTimer
    /// seconds (30 domestic, 0.1 international); otherwise a popup says the OTP went to both email
    /// and mobile.
    /// </summary>
    internal void ShowRegisterOTPPanel ()
    {
        ScreenManager.SetLoginScrStatus (Enums.LOGIN_SCR_STATUS.VERIFYOTP);
        DisableAllPanels ();
        GameManager.instance.GameObjectVisibility (true, resgisterOTPPanel);
        if (string.IsNullOrEmpty (LoginManager.instance.userEmail))
        {
            // Invoke finds the method by name, so renaming InvokeEmail also means changing this
            // string and those in CancelInvokeEmail.
            Invoke ("InvokeEmail", ScreenManager.emailTimer);
        }
        else
        {
            ShowMessagePopup ("Your OTP had been sent to your Email and Mobile");
        }
    }

    /// <summary>
    /// Follows a successful email OTP request: clears the email message and popup, then shows the
    /// OTP panel with focus on the OTP field.
    /// </summary>
    internal void ShowRegisterOTPPanelOnEmailSuccess ()
    {
        HideMsgTxt ();
        HideEmailPopup ();
        ScreenManager.SetLoginScrStatus (Enums.LOGIN_SCR_STATUS.VERIFYOTP);
        DisableAllPanels ();
        GameManager.instance.GameObjectVisibility (true, resgisterOTPPanel);
        LoginManager.instance.SetFoucsOnInputField (registerOTP_IF_OTP);
        ShowRegisterOTPPanelTransition ();
    }

    /// <summary>
    /// Cancelling first removes any other pending InvokeEmail, such as one scheduled by a second
    /// ShowRegisterOTPPanel call, so the popup opens only once.
    /// </summary>
    void InvokeEmail ()
    {
        CancelInvokeEmail ();
        ShowEmailPopup ();
    }

    /// <summary>
    /// Stops a pending email popup timer; does nothing when none is scheduled.
    /// </summary>
    internal void CancelInvokeEmail ()
    {
        if (IsInvoking ("InvokeEmail"))
        {
            CancelInvoke ("InvokeEmail");
        }
    }

    internal void ShowMsgTxt ()
    {
        GameManager.instance.GameObjectVisibility (true, emailMsg);
    }

    internal void HideMsgTxt ()
    {
        GameManager.instance.GameObjectVisibility (false, emailMsg);
    }

    internal void ShowEmailPopup ()
    {
        GameManager.instance.GameObjectVisibility (true, emailPopup);
    }

    internal void HideEmailPopup ()
    {
        GameManager.instance.GameObjectVisibility (false, emailPopup);
    }

    /// <summary>
    /// The scene is loaded by name, so it must match a scene in the build.
    /// </summary>
    internal void ShowDashBoardScreen ()
    {
        SceneManager.LoadScene ("Dashboard");
    }

    /// <summary>
    /// Also resets the inputs, so every validation error or server failure clears the phone and OTP
    /// entries.
    /// </summary>
    public void ShowMessagePopup (string message)
    {
        messageText.text = message;
        GameManager.instance.GameObjectVisibility (true, messagePopup);
        ResetAllInputFieldValues ();
    }

    public void RemoveMessagePopup ()
    {
        messageText.text = string.Empty;
        GameManager.instance.GameObjectVisibility (false, messagePopup);
    }

   

    public void ShowLoader ()
    {
        GameManager.instance.GameObjectVisibility (true, loader);
    }

    public void HideLoader ()
    {
        GameManager.instance.GameObjectVisibility (false, loader);
    }

    internal void ShowRegisterPanelTransition ()
    {
       
    }

    internal void HideRegisterPanelTransition ()
    {
      
    }

    internal void ShowRegisterOTPPanelTransition ()
    {
   
    }

    internal void HideRegisterOTPPanelTransition ()
    {
   
    }

 #region CALL WEB SERVICES

    /// <summary>
    /// Validates the phone number; on success sends it with OnSendOTP as the success callback (or
    /// fakes success in testing), on failure shows the message set by validation.
    /// </summary>
    internal void RegisterPanel_ParametersCheck ()
    {
        if(IsValidateRegisterPanelPhNo ())
        {
            if (!isTesting)
            {
                loginWSHandler.CallRegisterPhNo_WS (LoginManager.instance.registerPhoneNo, OnSendOTP);
            }
            else
            {
                StartCoroutine (RegisterPanelCo ());
            }
        }
        else
        {
            ShowMessagePopup (errorResp);
        }
    }

    /// <summary>
    /// Resends to the number stored by the last CallRegisterPhNo_WS call; no validation happens
    /// here.
    /// </summary>
    internal void RegisterPanelReSend_ParametersCheck ()
    {
        loginWSHandler.CallRegisterPhNoReSend_WS ();
    }

    /// <summary>
    /// Lets TextMessageListner fill the OTP field from an incoming SMS and run the OTP check, then
    /// moves to the OTP panel.
    /// </summary>
    private void OnSendOTP ()
    {
        TextMessageListner.isActive = true;
        RegisterPanel_Response (true, string.Empty);
    }
    private void OnSendReSendOTP ()
    {
   
    }

    /// <summary>
    /// Same pattern for the OTP: validate, then verify through the server or, in testing, report
    /// success after waitTime.
    /// </summary>
    internal void RegisterOTP_ParametersCheck ()
    {
        if (IsValidateRegisterOTP_TY1 ())
        {
            if (!isTesting)
            {
                // No callback is passed; LoginWSHandler reports the result straight to
                // RegisterOTP_Response.
                loginWSHandler.CallRegisterOTP_WS (LoginManager.instance.registerOTP);
            }
            else
            {
                StartCoroutine (RegisterOTPCo ());
            }
        }
        else
        {
            ShowMessagePopup (errorResp);
        }
    }

    /// <summary>
    /// A valid email is sent; otherwise an empty one gets the 'cannot be empty' popup, and any
    /// other text is cleared from LoginManager and the field before its popup.
    /// </summary>
    internal void RegisterEmail_ParamtersCheck ()
    {
        if (Validate.IsEmail (LoginManager.instance.userEmail))
        {
            loginWSHandler.CallRegisterEmail_WS ();
        }
        else if (string.IsNullOrEmpty (LoginManager.instance.userEmail))
        {
            ShowMessagePopup ("This field cannot be empty.");
        }
        else
        {
            LoginManager.instance.userEmail = string.Empty;
            register_IF_EmailID.text = string.Empty;
            ShowMessagePopup ("Please Enter Valid Email ID.");
        }
    }
    #endregion

    #region VALIDATION

    /// <summary>
    /// True only for a non-empty number of exactly 10 characters; for example "98765" has length 5
    /// and fails with "Please enter valid mobile number."
    /// </summary>
    bool IsValidateRegisterPanelPhNo ()
    {
        if (string.IsNullOrEmpty (LoginManager.instance.registerPhoneNo))
        {
            // Turning the field's object off and on again in one call re-runs its OnDisable and
            // OnEnable handlers.
            GameManager.instance.GameObjectVisibility (false, register_IF_PhoneNo.gameObject);
            GameManager.instance.GameObjectVisibility (true, register_IF_PhoneNo.gameObject);
            errorResp = "Please enter your mobile number.";
            return false;
        }
        else
        {
            if (LoginManager.instance.registerPhoneNo.Length != 10)
            {
                errorResp = "Please enter valid mobile number.";
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// True only for a non-empty OTP of exactly 4 characters; "123" fails with "Please enter valid
    /// OTP.", and an empty OTP also toggles the OTP panel and blanks the OTP field.
    /// </summary>
    bool IsValidateRegisterOTP_TY1 ()
    {
        if (string.IsNullOrEmpty (LoginManager.instance.registerOTP))
        {
            GameManager.instance.GameObjectVisibility (false, resgisterOTPPanel);
            GameManager.instance.GameObjectVisibility (true, resgisterOTPPanel);
            LoginManager.instance.SetInputFieldValues (string.Empty, registerOTP_IF_OTP);
            LoginManager.instance.SetVariableValues (string.Empty, LoginManager.instance.registerOTP);
            errorResp = "Please enter your OTP.";
            return false;
        }
        else
        {
            if (LoginManager.instance.registerOTP.Length != 4)
            {
                errorResp = "Please enter valid OTP.";
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    #endregion

    #region RESPONSE METHODS

    /// <summary>
    /// Result of the phone step, called by OnSendOTP, RegisterPanelCo and LoginWSHandler's failure
    /// paths: success opens the OTP panel, failure shows msg.
    /// </summary>
    internal void RegisterPanel_Response (bool status, string msg)
    {
        if (status)
        {
            ShowRegisterOTPPanel ();
        }
        else
        {
            ShowMessagePopup (msg);
        }
    }

    /// <summary>
    /// Success loads the Dashboard scene; failure shows msg and, through ShowMessagePopup, clears
    /// the inputs.
    /// </summary>
    internal void RegisterOTP_Response (bool status, string msg)
    {
        if (status)
        {
            ShowDashBoardScreen ();
        }
        else
        {
            ShowMessagePopup (msg);
        }
    }

    /// <summary>
    /// Success takes the email-success path to the OTP panel; failure shows msg.
    /// </summary>
    internal void RegisterEmail_Response (bool status, string msg)
    {
        if (status)
        {
            ShowRegisterOTPPanelOnEmailSuccess ();
        }
        else
        {
            ShowMessagePopup (msg);
        }
    }

    /// <summary>
    /// Used in testing mode: waits waitTime, then reports success; the message is ignored because
    /// status is true.
    /// </summary>
    IEnumerator RegisterPanelCo ()
    {
        yield return new WaitForSeconds (waitTime);
        RegisterPanel_Response (true, "TRY AGAIN !!!"); //SUCCESS CONDITION
    }

    /// <summary>
    /// Testing-mode OTP result: success after waitTime, which loads the Dashboard scene.
    /// </summary>
    IEnumerator RegisterOTPCo ()
    {
        yield return new WaitForSeconds (waitTime);
        RegisterOTP_Response (true, "Please Re-Enter OTP !!!");
    }

    #endregion
}
