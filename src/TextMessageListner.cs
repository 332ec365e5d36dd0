using System.Linq;
using UnityEngine;

/// <summary>
/// Receives incoming SMS text from the Android plugin through OnMessageReceived and submits the OTP
/// automatically.
/// </summary>
public class TextMessageListner : MonoBehaviour
{
    public LoginUIController loginUIController;

    string debugTxt = string.Empty;

    public static bool isActive = false;
    // Use this for initialization
    void Start ()
    {

    }

    void OnMessageReceived (string message)
    {
        // Ignores all texts until OnSendOTP has set isActive.
        if (!isActive) return;
        
        if (!string.IsNullOrEmpty (message))
        {
            // Keeps only the digits, so any other number in the message becomes part of the code.
            // For example "Code 1234 valid 10 min" gives "123410", which then fails the
            // 4-character check.
            string digitsOnly = new string ((from c in message.ToCharArray () where char.IsDigit (c) select c).ToArray ());
            loginUIController.registerOTP_IF_OTP.text = digitsOnly;
            loginUIController.RegisterOTP_ParametersCheck ();
        }
    }
    // Register for the event when your game component becomes enabled. In this case it's a handy place for it.
    void OnEnable ()
    {
        // Create the JNI reference
        // The plugin class is the activity that extends UnityPlayerActivity
        using (AndroidJavaClass pluginClass = new AndroidJavaClass ("com.affle.smsreader.MainActivity"))
        {
            // Call the static function in the Java code
            if (pluginClass != null)
            {
                pluginClass.CallStatic ("registerBroadcastReceiver");
            }
        }
    }
    // Unregister from the event when your game component becomes disabled.
    void OnDisable ()
    {
        // Create the JNI reference
        // The plugin class is the activity that extends UnityPlayerActivity
        using (AndroidJavaClass pluginClass = new AndroidJavaClass ("com.affle.smsreader.MainActivity"))
        {
            // Call the static function in the Java code
            if (pluginClass != null)
            {
                pluginClass.CallStatic ("unregisterBroadcastReceiver");
            }
        }
    }
}
