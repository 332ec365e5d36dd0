/*
 * Sends the login form posts for the phone, email and OTP steps and reports each result to
 * LoginUIController. Each request builds a WWWForm with the app version, the stored access token
 * and a method name, starts a UnityWWW request and handles the reply in a matching decode method.
 * The decoders share one order: network error, then status "1" for success, error "7" for a popup
 * that opens a url, any other reply as a failure, and a thrown exception as a generic failure. The
 * phone number and success callbacks stay in fields between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginWSHandler : MonoBehaviour
{
    public LoginUIController loginUIController;
    /// <summary>
    /// Set by CallRegisterPhNo_WS and reused by resend, the domestic email request and domestic
    /// verification; null until that first call.
    /// </summary>
    string phoneNo;
    /// <summary>
    /// Kept until the matching decode runs; a second request made before the reply replaces the
    /// stored callback.
    /// </summary>
    CallBack sendOTPWSCallBack;
    CallBack sendOTPOnEmailCB;

    [HideInInspector]
    public string opt;

    [HideInInspector]
    public string emailId;

    #region REGISTER CALLS
    /// <summary>
    /// Stores the callback and number before posting, so the decode and any later resend can use
    /// them.
    /// </summary>
    internal void CallRegisterPhNo_WS (string _phoneNo, CallBack _sendOTPWSCallBack)
    {
        sendOTPWSCallBack = _sendOTPWSCallBack;
        phoneNo = _phoneNo;
        SendOTPWS ("91", _phoneNo);
    }

    internal void CallRegisterPhNoReSend_WS ()
    {
        SendOTPWS ("91", phoneNo);
    }

    /// <summary>
    /// International users are verified by their email and the OTP, others by the stored phone
    /// number; both replies go to OnVerifyOTPDecode.
    /// </summary>
    internal void CallRegisterOTP_WS (string _OTP)
    {
        if (ScreenManager.nationalityStatus == Enums.NATIONALITY.INTERNATIONAL)
        {
            VerifyOTPForInternational (LoginManager.instance.userEmail, _OTP);
        }
        else
        {
            VerifyOTP (phoneNo, _OTP);
        }
    }

    /// <summary>
    /// Both branches request an email OTP and report success through SendOTPOnEmailOnSuccess; only
    /// the domestic one also sends the phone number.
    /// </summary>
    internal void CallRegisterEmail_WS ()
    {
        if (ScreenManager.nationalityStatus == Enums.NATIONALITY.INTERNATIONAL)
        {
            SendOTPOnEmailForInternational (LoginManager.instance.userEmail, SendOTPOnEmailOnSuccess);
        }
        else
        {
            SendOTPOnEmail (phoneNo, LoginManager.instance.userEmail, SendOTPOnEmailOnSuccess);
        }
    }
    #endregion

    /// <summary>
    /// The email success path goes through this wrapper, while email failures are reported from
    /// OnSendOTPOnEmailDecode.
    /// </summary>
    private void SendOTPOnEmailOnSuccess ()
    {
        loginUIController.RegisterEmail_Response (true, string.Empty);
    }

    #region SEND OTP Services
    /// <summary>
    /// Posts the signup method with the device token and the given country code and phone; the
    /// reply is handled in OnSendOTPDecode.
    /// </summary>
    void SendOTPWS (string _countryCode, string _phoneNo)
    {
        WWWForm _wwwForm = new WWWForm ();
        _wwwForm.AddField ("app_version", Constants.APP_VERSION);
        _wwwForm.AddField ("user_access_token", LoginManager.instance.userAccessToken);
        _wwwForm.AddField ("method", "signup");
        _wwwForm.AddField ("user_device_token", LoginManager.instance.deviceTocken);
        _wwwForm.AddField ("country_code", _countryCode);
        _wwwForm.AddField ("phone", _phoneNo);

        UnityWWW loginUnityWWW = new UnityWWW ("https://api.example/index", _wwwForm, OnSendOTPDecode);

        loginUnityWWW.Start ();
        loginUnityWWW = null;
    }

    void OnSendOTPDecode (ResponseInfo rInfo)
    {
        Debug.Log ("OnSendOTPDecode");
        // A missing www or any error string counts as a network failure, reported with the code
        // and text from rInfo.Error.
        if (rInfo.www != null && rInfo.www.error == null)
        {
            Debug.Log ("Response::" + rInfo.www.text);
            try
            {
                // A reply that is not an object with the keys read below throws and is handled by
                // the catch.
                IDictionary root = (IDictionary) MiniJSON.JsonDecode (rInfo.www.text);

                if (root ["status"].ToString ().Equals ("1"))
                {
                    Debug.Log (root ["response_string"].ToString ());

                    // Stored before the callback runs, because ShowRegisterOTPPanel checks it to
                    // choose between the email popup timer and the sent-to-both message.
                    LoginManager.instance.userEmail = root.DictToStrValue ("email_id");

                    if (sendOTPWSCallBack != null)
                    {
                        sendOTPWSCallBack ();
                    }
                }
                else if (root ["error"].ToString () == "7")
                {
                    // The reply's message is shown in a popup whose action opens the returned url;
                    // no response method runs, so the login screen keeps its state.
                    string url = root.DictToStrValue ("url");
                    PopUpManager.instance.Show (string.Empty, root ["response_string"].ToString (),
                        () => { Application.OpenURL (url); });
                }
                else
                {
                    Debug.LogError ("error:" + root ["error"] + " :status:" + root ["status"] + " :response_string:" + root ["response_string"]);
                    // The server's response_string becomes the popup text.
                    loginUIController.RegisterPanel_Response (false, root ["response_string"].ToString ());
                }
            }
            catch (Exception _e)
            {
                Debug.LogError ("Requred Firewall login or Parsing Error !!");
                Debug.LogError (_e.StackTrace);
                // Parse failures and missing keys all reach the user as one generic server
                // message.
                loginUIController.RegisterPanel_Response (false, "Oops!! Something went wrong from server.");
            }
        }
        else
        {
            Debug.LogError ("ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr);
            loginUIController.RegisterPanel_Response (false, rInfo.Error.ErrorStr);
        }
        // Disposed after every branch, including the catch.
        rInfo.Dispose ();
        rInfo = null;
    }

    /// <summary>
    /// International email request: only the email is sent, with no phone number.
    /// </summary>
    void SendOTPOnEmailForInternational (string emailID, CallBack _sendOTPOnEmailCB)
    {
        sendOTPOnEmailCB = _sendOTPOnEmailCB;

        WWWForm _wwwForm = new WWWForm ();
        _wwwForm.AddField ("app_version", Constants.APP_VERSION);
        _wwwForm.AddField ("user_access_token", LoginManager.instance.userAccessToken);
        _wwwForm.AddField ("method", "sendOTPOnEmail");
        _wwwForm.AddField ("email_id", emailID);
        UnityWWW loginUnityWWW = new UnityWWW ("https://api.example/index", _wwwForm, OnSendOTPOnEmailDecode);

        loginUnityWWW.Start ();
        loginUnityWWW = null;
    }

    /// <summary>
    /// Domestic email request: sends the stored phone number as mobile_no together with the email.
    /// </summary>
    void SendOTPOnEmail (string _phoneNo, string emailID, CallBack _sendOTPOnEmailCB)
    {
        sendOTPOnEmailCB = _sendOTPOnEmailCB;

        WWWForm _wwwForm = new WWWForm ();
        _wwwForm.AddField ("app_version", Constants.APP_VERSION);
        _wwwForm.AddField ("user_access_token", LoginManager.instance.userAccessToken);
        _wwwForm.AddField ("method", "sendOTPOnEmail");
        _wwwForm.AddField ("mobile_no", _phoneNo);
        _wwwForm.AddField ("email_id", emailID);

        UnityWWW loginUnityWWW = new UnityWWW ("https://api.example/index", _wwwForm, OnSendOTPOnEmailDecode);

        loginUnityWWW.Start ();
        loginUnityWWW = null;
    }

    /// <summary>
    /// Same decode order as OnSendOTPDecode, but success runs the stored email callback and
    /// failures go to RegisterEmail_Response.
    /// </summary>
    void OnSendOTPOnEmailDecode (ResponseInfo rInfo)
    {
        Debug.Log ("OnSendOTPOnEmailDecode");
        if (rInfo.www != null && rInfo.www.error == null)
        {
            Debug.Log ("Response::" + rInfo.www.text);
            try
            {
                IDictionary root = (IDictionary) MiniJSON.JsonDecode (rInfo.www.text);

                if (root ["status"].ToString ().Equals ("1"))
                {
                    Debug.Log (root ["response_string"].ToString ());
                    if (sendOTPOnEmailCB != null)
                    {
                        sendOTPOnEmailCB ();
                    }
                }
                else if (root ["error"].ToString () == "7")
                {
                    string url = root.DictToStrValue ("url");
                    PopUpManager.instance.Show (string.Empty, root ["response_string"].ToString (),
                        () => { Application.OpenURL (url); });
                }
                else
                {
                    Debug.LogError ("error:" + root ["error"] + " :status:" + root ["status"] + " :response_string:" + root ["response_string"]);
                    loginUIController.RegisterEmail_Response (false, root ["response_string"].ToString ());
                }
            }
            catch (Exception _e)
            {
                Debug.LogError ("Requred Firewall login or Parsing Error !!");
                Debug.LogError (_e.StackTrace);
                loginUIController.RegisterEmail_Response (false, "Oops!! Something went wrong from server.");
            }
        }
        else
        {
            Debug.LogError ("ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr);
            loginUIController.RegisterEmail_Response (false, rInfo.Error.ErrorStr);
        }
        rInfo.Dispose ();
        rInfo = null;
    }
    #endregion

    #region VERIFY OTP Services
    /// <summary>
    /// Domestic verification posts the phone and the code under the verifyOTP method.
    /// </summary>
    void VerifyOTP (string _phoneNo, string _otpCode)
    {
        WWWForm _wwwForm = new WWWForm ();
        _wwwForm.AddField ("app_version", Constants.APP_VERSION);
        _wwwForm.AddField ("user_access_token", LoginManager.instance.userAccessToken);
        _wwwForm.AddField ("method", "verifyOTP");
        _wwwForm.AddField ("phone", _phoneNo);
        _wwwForm.AddField ("code", _otpCode);

        UnityWWW loginUnityWWW = new UnityWWW ("https://api.example/index", _wwwForm, OnVerifyOTPDecode);

        loginUnityWWW.Start ();
        loginUnityWWW = null;
    }

    /// <summary>
    /// On success stores the returned user in LoginManager, saves it and reports success; failures
    /// go to RegisterOTP_Response.
    /// </summary>
    void OnVerifyOTPDecode (ResponseInfo rInfo)
    {
        Debug.Log ("OnVerifyOTPDecode");
        if (rInfo.www != null && rInfo.www.error == null)
        {
            // The reply text is not logged here, unlike the other decoders.
            Debug.Log ("Response received");
            try
            {
                IDictionary root = (IDictionary) MiniJSON.JsonDecode (rInfo.www.text);

                if (root ["status"].ToString ().Equals ("1"))
                {
                    Debug.Log (root ["response_string"].ToString ());

                    // Success needs a userData list; only its first entry is read, and an empty
                    // list throws into the catch.
                    IList userData = (IList) root ["userData"];
                    IDictionary user = (IDictionary) userData [0];
                    string id = user.DictToStrValue ("id");
                    string name = user.DictToStrValue ("users_name");
                    string userEmail = user.DictToStrValue ("email_id");
                    string location = user.DictToStrValue ("location");
                    string phone = user.DictToStrValue ("mobile_no");
                    string countryCode = user.DictToStrValue ("country_code");
                    string usertoken = user.DictToStrValue ("user_access_token");

                    // Replaces the session values with the server's, including the access token
                    // sent by later requests, and marks the user as logged in.
                    LoginManager.instance.userId = id;
                    LoginManager.instance.userName = name;
                    LoginManager.instance.registerPhoneNo = phone;
                    LoginManager.instance.countryCode = countryCode;
                    LoginManager.instance.userAccessToken = usertoken;
                    LoginManager.instance.userEmail = userEmail;
                    LoginManager.instance.location = location;
                    LoginManager.instance.isLogedIn = 1;

                    // Saved before RegisterOTP_Response loads the Dashboard scene.
                    LoginManager.instance.SaveValues ();

                    loginUIController.RegisterOTP_Response (true, string.Empty);
                }
                else if (root ["error"].ToString () == "7")
                {
                    string url = root.DictToStrValue ("url");
                    PopUpManager.instance.Show (string.Empty, root ["response_string"].ToString (),
                        () => { Application.OpenURL (url); });
                }
                else
                {
                    Debug.LogError ("error:" + root ["error"] + " :status:" + root ["status"] + " :response_string:" + root ["response_string"]);
                    loginUIController.RegisterOTP_Response (false, root ["response_string"].ToString ());
                }
            }
            catch (Exception _e)
            {
                Debug.LogError ("Requred Firewall login or Parsing Error !!");
                Debug.LogError (_e.StackTrace);
                loginUIController.RegisterOTP_Response (false, "Oops!! Something went wrong from server.");
            }
        }
        else
        {
            Debug.LogError ("ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr);
            loginUIController.RegisterOTP_Response (false, rInfo.Error.ErrorStr);
        }
        rInfo.Dispose ();
        rInfo = null;
    }

    /// <summary>
    /// Shares OnVerifyOTPDecode with the phone path, so both flows store the same user fields.
    /// </summary>
    void VerifyOTPForInternational (string emailId, string _otpCode)
    {
        WWWForm _wwwForm = new WWWForm ();
        _wwwForm.AddField ("app_version", Constants.APP_VERSION);
        _wwwForm.AddField ("user_access_token", LoginManager.instance.userAccessToken);
        _wwwForm.AddField ("method", "verifyOTP");
        _wwwForm.AddField ("code", _otpCode);
        _wwwForm.AddField ("email_id", emailId);
        UnityWWW loginUnityWWW = new UnityWWW ("https://api.example/index", _wwwForm, OnVerifyOTPDecode);

        loginUnityWWW.Start ();
        loginUnityWWW = null;
    }
    #endregion
}
