/*
 * Turns the results of single-field prompt dialogs into login actions. The entered text is stored
 * in LoginManager first; Ok then runs the matching check on LoginUIController, and Cancel does
 * nothing.
 */
using UnityEngine;

public class NativeInputFieldBinder : MonoBehaviour
{
    public LoginUIController loginUIController;

    #region Singleton
    /// <summary>
    /// Set by the first Awake; later instances only log an error and leave the first one in place.
    /// </summary>
    internal static NativeInputFieldBinder instance;

    void Awake ()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError ("More than one instance of " + this.GetType ().Name);
        }
    }
    #endregion

    /// <summary>
    /// Button labels compared with the pressed-button string; index 0 is Cancel and index 1 is Ok,
    /// so changing their text changes which branch runs.
    /// </summary>
    string[] m_buttons = new string[] { "Cancel", "Ok" };

    internal void ShowPhoneNoInput ()
    {
    }

    void OnOkClickedPhoneNo ()
    {
        loginUIController.RegisterPanel_ParametersCheck ();
    }

    void OnCancelClickedPhoneNo ()
    {
    }

    internal void ShowOTPInput ()
    {
    }

    void OnOkClickedOTP ()
    {
        loginUIController.RegisterOTP_ParametersCheck ();
    }

    void OnCancelClickedOTP ()
    {
    }

    private void SingleFieldPromptDialogClosedPhoneNo (string _buttonPressed, string _input)
    {
        // Stored even on Cancel or an unknown label, so a later check sees this input.
        LoginManager.instance.registerPhoneNo = _input;
        if (_buttonPressed == m_buttons [0])
        {
            OnCancelClickedPhoneNo ();
        }
        else if (_buttonPressed == m_buttons [1])
        {
            OnOkClickedPhoneNo ();
        }
    }

    private void SingleFieldPromptDialogClosedOTP (string _buttonPressed, string _input)
    {
        // Like the phone dialog, the OTP is stored before the button is checked, and
        // RegisterOTP_ParametersCheck reads it from LoginManager.
        LoginManager.instance.registerOTP = _input;
        if (_buttonPressed == m_buttons [0])
        {
            OnCancelClickedOTP ();
        }
        else if (_buttonPressed == m_buttons [1])
        {
            OnOkClickedOTP ();
        }
    }
}
