using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Persistent singleton holding the dashboard's shared state: the profile being edited, the
/// player detail overlay flag, the input blocker and the web feed margins.
/// </summary>
public class DashboardManager : MonoBehaviour
{

    #region Initilization and Properties

    private static DashboardManager _instance = null;

    public static DashboardManager instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(DashboardManager)) as DashboardManager;
                if (!_instance)
                {
                    _instance = new GameObject()
                    {
                        name = "DashboardManager"
                    }.AddComponent(typeof(DashboardManager)) as DashboardManager;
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
            if (this != _instance)
                Destroy(gameObject);
        }
    }

    #endregion

    #region Profile Variables
    internal string userProfileUserName = string.Empty;
    internal string userProfileEmailId = string.Empty;
    internal string userProfilePhoneNo = string.Empty;
    internal string userProfilePlace = string.Empty;
    #endregion

    #region Dashboard State
    internal bool IsPlayerDetailShown = false;
    /// <summary>
    /// Margins of the native web view, set by the news, shop and ticket pages.
    /// </summary>
    internal Vector4 webFeedRect;

    /// <summary>
    /// Shown over the dashboard while input is blocked; may be left unset.
    /// </summary>
    public GameObject inputBlocker;
    internal bool isInputBlocked = false;
    #endregion

    #region UI Update Functions
    internal void BlockInput()
    {
        isInputBlocked = true;
        if (inputBlocker)
            inputBlocker.SetActive(true);
    }

    internal void UnBlockInput()
    {
        isInputBlocked = false;
        if (inputBlocker)
            inputBlocker.SetActive(false);
    }

    internal void SetFoucsOnInputField(InputField input)
    {
        EventSystem.current.SetSelectedGameObject(input.gameObject, null);
        input.OnPointerClick(new PointerEventData(EventSystem.current));
    }
    #endregion
}
