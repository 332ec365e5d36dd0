/*
 * Holds login state on one persistent LoginManager and mirrors it to PlayerPrefs. The instance
 * getter finds an existing component or creates one on a new GameObject. Awake adopts the first
 * instance, destroys later duplicates and loads the stored values. Other code writes the internal
 * fields directly and calls SaveValues to persist them. ClearValues resets most fields to their
 * defaults and saves them, and the UI helpers set the text and focus of input fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LoginManager : MonoBehaviour
{

    #region Initilization and Properties

    private static LoginManager _instance = null;

    public static LoginManager instance
    {
        get
        {
            // The check uses Unity's object truth test, so a destroyed manager also counts as
            // missing and is looked up or created again.
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(LoginManager)) as LoginManager;
                if (!_instance)
                {
                    // AddComponent runs Awake before the assignment here returns, so Awake
                    // registers the new component and loads the stored values first.
                    _instance = new GameObject()
                    {
                        name = "LoginManager"
                    }.AddComponent(typeof(LoginManager)) as LoginManager;
                    DontDestroyOnLoad(_instance);
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // A duplicate is only queued for destruction, so LoadValues below still runs on it.
            if (this != _instance)
                Destroy(gameObject);
        }
        LoadValues();
    }



    #endregion

    #region Register Variables
    internal string registerPhoneNo = string.Empty;
    internal string registerOTP;
    #endregion

    #region User Details
    /// <summary>
    /// Default access token. LoadValues and ClearValues fall back to the same string.
    /// </summary>
    internal string userAccessToken = "IPLguest";
    internal string userId = string.Empty;
    internal string countryCode = string.Empty;
    internal string userName = string.Empty;
    internal string userEmail = string.Empty;
    internal string location = string.Empty;
    internal string userPoints = string.Empty;
    /// <summary>
    /// 0 means not logged in, which IsGuestUser reports as a guest. Any other value counts as
    /// logged in.
    /// </summary>
    internal int isLogedIn = 0;
    internal int isNewUser = 1;

    internal bool IsGuestUser
    {
        get
        {
            if (isLogedIn == 0)
                return true;
            return false;
        }
    }

    #endregion

    #region Additional Details
    internal string deviceTocken = string.Empty;
    internal string privacyPolicyStr = string.Empty;
    internal string deviceInfo = string.Empty;
    internal bool isUserClicked = false;
    #endregion

    #region PlayerPrefs

    /// <summary>
    /// Each missing key falls back to the field's initial value, with two exceptions. userPoints
    /// loads as "0" although the field starts empty, and registerOTP loads as empty rather than
    /// null.
    /// </summary>
    void LoadValues()
    {
        registerPhoneNo = PlayerPrefs.GetString("registerPhoneNo", string.Empty);
        registerOTP = PlayerPrefs.GetString("registerOTP", string.Empty);
        userAccessToken = PlayerPrefs.GetString("userAccessToken", "IPLguest");
        userId = PlayerPrefs.GetString("userId", string.Empty);
        countryCode = PlayerPrefs.GetString("countryCode", string.Empty);
        userName = PlayerPrefs.GetString("userName", string.Empty);
        userEmail = PlayerPrefs.GetString("userEmail", string.Empty);
        location = PlayerPrefs.GetString("location", string.Empty);
        isLogedIn = PlayerPrefs.GetInt("isLogedIn", 0);
        isNewUser = PlayerPrefs.GetInt("isNewUser", 1);
        userPoints = PlayerPrefs.GetString("userPoints", "0");
        deviceTocken = PlayerPrefs.GetString("deviceTocken", string.Empty);
        privacyPolicyStr = PlayerPrefs.GetString("privacyPolicyStr", string.Empty);
        deviceInfo = PlayerPrefs.GetString("deviceInfo", string.Empty);

    }

    /// <summary>
    /// PlayerPrefs.Save writes to disk at once instead of waiting for the application to quit.
    /// isUserClicked is not persisted.
    /// </summary>
    internal void SaveValues()
    {

        PlayerPrefs.SetString("registerPhoneNo", registerPhoneNo);
        PlayerPrefs.SetString("registerOTP", registerOTP);
        PlayerPrefs.SetString("userAccessToken", userAccessToken);
        PlayerPrefs.SetString("userId", userId);
        PlayerPrefs.SetString("countryCode", countryCode);
        PlayerPrefs.SetString("userName", userName);
        PlayerPrefs.SetString("userEmail", userEmail);
        PlayerPrefs.SetString("location", location);
        PlayerPrefs.SetInt("isLogedIn", isLogedIn);
        PlayerPrefs.SetInt("isNewUser", isNewUser);
        PlayerPrefs.SetString("userPoints", userPoints);
        PlayerPrefs.SetString("deviceTocken", deviceTocken);
        PlayerPrefs.SetString("privacyPolicyStr", privacyPolicyStr);
        PlayerPrefs.SetString("deviceInfo", deviceInfo);
        PlayerPrefs.Save();

    }

    /// <summary>
    /// privacyPolicyStr and deviceInfo keep their values and are saved again unchanged.
    /// </summary>
    internal void ClearValues()
    {

        registerPhoneNo = string.Empty;
        registerOTP = string.Empty;
        userAccessToken = "IPLguest";
        userId = string.Empty;
        countryCode = string.Empty;
        userName = string.Empty;
        userEmail = string.Empty;
        location = string.Empty;
        isLogedIn = 0;
        isNewUser = 1;
        userPoints = "0";
        deviceTocken = string.Empty;
        SaveValues();
    }
    #endregion

    void OnDisable()
    {

    }

    #region Clear Values To Initial States

    /// <summary>
    /// Resets only the two registration inputs in memory. Nothing is saved.
    /// </summary>
    internal void ClearLocalVairablesReferenceValues()
    {
        registerPhoneNo = string.Empty;
        registerOTP = string.Empty;
    }

    #endregion

    #region UI Update Functions
    internal void SetVariableValues(string value, params string[] stringVariables)
    {
        for (int i = 0; i < stringVariables.Length; i++)
        {
            stringVariables[i] = value;
        }
    }

    internal void SetInputFieldValues(string value, params InputField[] inputFields)
    {
        for (int i = 0; i < inputFields.Length; i++)
            inputFields[i].text = value;
    }

    /// <summary>
    /// The EventSystem selects the field first. The synthetic click, whose button defaults to left,
    /// then makes the InputField start editing as a tap would.
    /// </summary>
    internal void SetFoucsOnInputField(InputField input)
    {
        EventSystem.current.SetSelectedGameObject(input.gameObject, null);
        input.OnPointerClick(new PointerEventData(EventSystem.current));
    }
    #endregion
}
