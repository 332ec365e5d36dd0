/*
 * Routes UI events from the register, OTP and email panels to LoginUIController and LoginManager.
 * The value-changed handlers copy each field's text into LoginManager.instance as it is typed, so
 * the end-edit handlers test the stored value rather than the field. Focus handlers play a panel
 * transition when a field has focus and reverse it once focus is gone. The submit, resend and skip
 * handlers on the OTP panel call CancelInvokeEmail on LoginUIController first.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.EventSystems;

public class LoginController : MonoBehaviour
{
    public LoginUIController loginUIController;

    #region Register Panel
    public void Register_PhoneNo_OnClick()
    {
        // The transition starts only if the field already has focus when the click handler runs.
        if (loginUIController.register_IF_PhoneNo.isFocused)
        {
            loginUIController.ShowRegisterPanelTransition();
        }
    }

    public void Register_PhoneNo_OnValueChanged(string inputText)
    {
        LoginManager.instance.registerPhoneNo = inputText;
    }

    public void Register_PhoneNo_OnEndEdit()
    {
        // The transition is hidden only if the field has lost focus by the time end-edit fires.
        if (!loginUIController.register_IF_PhoneNo.isFocused)
        {
            loginUIController.HideRegisterPanelTransition();
        }
        // When no number was stored, GameManager switches the field's GameObject off and straight
        // back on. The OTP and email fields use the same toggle.
        if (String.IsNullOrEmpty(LoginManager.instance.registerPhoneNo))
        {
            GameManager.instance.GameObjectVisibility(false, loginUIController.register_IF_PhoneNo.gameObject);
            GameManager.instance.GameObjectVisibility(true, loginUIController.register_IF_PhoneNo.gameObject);
        }
    }

    public void Register_RegisterBtn_Click()
    {
        loginUIController.RegisterPanel_ParametersCheck();
    }

    public void Register_Panel_SkipBtn_Click()
    {
        loginUIController.ResetAllInputFieldValues();
        loginUIController.ShowDashBoardScreen();
    }

    public void ClickHereBtn_Click()
    {
        loginUIController.InternationBtnClicked();
    }
    #endregion

    #region OTP Panel
    public void Register_OTP_OnClick()
    {
        if (loginUIController.registerOTP_IF_OTP.isFocused)
        {
            loginUIController.ShowRegisterOTPPanelTransition();
        }
    }

    public void Register_OTP_OnValueChanged(string inputText)
    {
        LoginManager.instance.registerOTP = inputText;
    }

    public void Register_OTP_OnEndEdit()
    {
        if (!loginUIController.registerOTP_IF_OTP.isFocused)
        {
            loginUIController.HideRegisterOTPPanelTransition();
        }
        if (String.IsNullOrEmpty(LoginManager.instance.registerOTP))
        {
            GameManager.instance.GameObjectVisibility(false, loginUIController.registerOTP_IF_OTP.gameObject);
            GameManager.instance.GameObjectVisibility(true, loginUIController.registerOTP_IF_OTP.gameObject);
        }
    }

    public void Register_SubmitBtn_Click()
    {
        // Each OTP-panel action that leaves the flow or restarts it calls CancelInvokeEmail first.
        // The email popup buttons do not.
        loginUIController.CancelInvokeEmail();
        loginUIController.RegisterOTP_ParametersCheck();
    }

    public void Register_ReSendOTPBtn_Click()
    {
        loginUIController.CancelInvokeEmail();
        loginUIController.RegisterPanelReSend_ParametersCheck();
    }

    public void Register_OTP_SkipBtn_Click()
    {
        loginUIController.CancelInvokeEmail();
        loginUIController.ResetAllInputFieldValues();
        loginUIController.ShowDashBoardScreen();
    }

    public void Register_OTP_EnterEmail_Click()
    {
        loginUIController.ShowEmailPopup();
    }

    public void Register_OTP_EnterEmail_CancelBtn_Click()
    {
        loginUIController.HideEmailPopup();
    }
    #endregion

    #region Email Panel

    public void Register_EmailId_OnValueChanged(string inputText)
    {
        // The email is kept on LoginManager as it is typed. It reaches PlayerPrefs only when
        // SaveValues runs.
        LoginManager.instance.userEmail = inputText;
    }

    public void Register_EmailId_OnEndEdit()
    {
        if (String.IsNullOrEmpty(LoginManager.instance.userEmail))
        {
            GameManager.instance.GameObjectVisibility(false, loginUIController.register_IF_EmailID.gameObject);
            GameManager.instance.GameObjectVisibility(true, loginUIController.register_IF_EmailID.gameObject);
        }
    }

    public void SubmitBtn_Click()
    {
        loginUIController.RegisterEmail_ParamtersCheck();
    }

    #endregion
    public void OkClick()
    {
        loginUIController.RemoveMessagePopup();
    }

}
