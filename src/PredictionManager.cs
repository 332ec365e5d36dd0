/*
 * Drives a prediction screen with two matching sections, toss and match, each made of a pair of
 * team toggles, a submit button, a message text and content panels. On enable every panel is
 * hidden and both messages read Loading...; ShowTossLayout and ShowMatchLayout then read the
 * cached PredicData from PredictionDataFetch and either show the server's message or open the
 * toggles for a pick. Submitting sends the chosen team id through PredictTossMatch behind a
 * loader, and the callback replaces the picker with the returned message. tossData and matchData
 * keep the last fetched data so a toggle index can be mapped to a team id.
 */
using UnityEngine;
using UnityEngine.UI;

public class PredictionManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake so other scripts can reach the live instance to call the Show methods.
	/// </summary>
	public static PredictionManager Instance;

    /// <summary>
    /// Entries 0 and 1 pair with TeamLongName and TeamIds entries 0 and 1 of the fetched data; the
    /// code reads exactly two toggles.
    /// </summary>
    public Toggle[] TossToggles;
    public Button TossBtn;
    public Toggle[] MatchToggles;
    public Button MatchBtn;
    public Text tossMsg;
    public Text matchMsg;
    public Text serverMsg;
    public GameObject tossContent,
        matchContent,
        tossSubmission,
        matchSubmission;

    /// <summary>
    /// Filled by the Show layout methods; the submit handlers read TeamIds from here, so the
    /// matching Show method has to run before a submit.
    /// </summary>
    PredicData tossData, matchData;
    #region default
    // Call on awake
    void Awake()
	{
		Instance = this;
    }
    // Initialisation
    void Start () {
        // Start runs only once per object, so the day's match-count text is requested on first
        // activation only, unlike the OnEnable reset.
        DashBoardWSHandler.Instance.GetMatchCountInDay(delegate (string str)
        {
            serverMsg.text = str;
        });
    }

    // Call on every time
    void OnEnable()
    {
        // HideAllGameObject blanks both messages, so the Loading... text has to be written after
        // it.
        HideAllGameObject();
        tossMsg.text = "Loading...";
        matchMsg.text = "Loading...";
        
    }

    /// <summary>
    /// Returns both sections to unselected and hidden; also the fallback state after an exception
    /// while building a layout.
    /// </summary>
    private void HideAllGameObject() {
        tossMsg.text = string.Empty;
        matchMsg.text = string.Empty;
        TossToggles[0].isOn = false;
        TossToggles[1].isOn = false;
        MatchToggles[0].isOn = false;
        MatchToggles[1].isOn = false;


        GameManager.instance.GameObjectVisibility(false, tossContent);
        GameManager.instance.GameObjectVisibility(false, matchContent);
        GameManager.instance.GameObjectVisibility(false, tossSubmission);
        GameManager.instance.GameObjectVisibility(false, matchSubmission);
    }
    #endregion


    #region Show Toss and Match
    internal void ShowTossLayout()
    {
        try
        {
            tossData = PredictionDataFetch.Instance.TossData;

            tossMsg.text = string.Empty;
            // Null means the data has not arrived; the method returns with the message blank and
            // the panels still hidden.
            if (tossData.predictOption == PredictionOption.Null)
            {
                ErrorMsgManager.LogError("Slow or No Internet Connection.");
                Debug.LogError("Data Not Available");
                return;
            }
            else if (tossData.predictOption == PredictionOption.Tournamnet_Ended)
            {
                // Ended, closed and already-predicted states only show the server message; the
                // toggles stay hidden from the OnEnable reset.
                tossMsg.text = parseMsg(tossData.Msg);
            }
            else if (tossData.predictOption == PredictionOption.PredictionClosed)
            {
                tossMsg.text = parseMsg(tossData.Msg);
            }
            else if (tossData.predictOption == PredictionOption.CanPredict)
            {
                // The only state that opens the picker: shows the content, makes toggles and
                // button interactable, then labels the toggles with team names.
                GameManager.instance.GameObjectVisibility(true, tossContent);
                SetTogglesOnOff(TossToggles, TossBtn, true);
                SetTossData();
            }
            else if (tossData.predictOption == PredictionOption.AlreadyPredict)
            {
                tossMsg.text = parseMsg(tossData.Msg);
            }
        }
        catch (UnityException ex)
        {
            HideAllGameObject();
            ErrorMsgManager.LogError(ex.ToString());
        }
    }

    /// <summary>
    /// Same flow as ShowTossLayout, over the match fields, toggles and message.
    /// </summary>
    internal void ShowMatchLayout()
    {
        try
        {
            matchData = PredictionDataFetch.Instance.MatchData;
            matchMsg.text = string.Empty;
            if (matchData.predictOption == PredictionOption.Null)
            {
                ErrorMsgManager.LogError("Slow or No Internet Connection.");
                Debug.LogError("Data Not Available");
                return;
            }
            else if (matchData.predictOption == PredictionOption.Tournamnet_Ended)
            {
                matchMsg.text = parseMsg(matchData.Msg);
            }
            else if (matchData.predictOption == PredictionOption.PredictionClosed)
            {
                matchMsg.text = parseMsg(matchData.Msg);
            }
            else if (matchData.predictOption == PredictionOption.CanPredict)
            {
                GameManager.instance.GameObjectVisibility(true, matchContent);
                SetTogglesOnOff(MatchToggles, MatchBtn, true);
                SetMatchData();
            }
            else if (matchData.predictOption == PredictionOption.AlreadyPredict)
            {
                matchMsg.text = parseMsg(matchData.Msg);
            }
        }
        catch (UnityException ex)
        {
            HideAllGameObject();
            ErrorMsgManager.LogError(ex.ToString());
        }
    }

    /// <summary>
    /// Turns "heading: body" into heading, blank line, body, e.g. "Toss: Result pending" becomes
    /// "Toss\n\nResult pending". Text after a second colon is dropped, and a message with no colon
    /// yields an empty string, so nothing is shown.
    /// </summary>
    string parseMsg(string msg)
    {
        string formattedMsg = string.Empty;
        if (msg.Contains(":"))
        {
            formattedMsg = msg.Split(':')[0].Trim() + "\n\n" + msg.Split(':')[1].Trim();
        }
        return formattedMsg;
    }
    #endregion

    #region Toss

    void SetTossData()
    {
        TossToggles[0].GetComponentInChildren<Text>().text = tossData.TeamLongName[0];
        TossToggles[1].GetComponentInChildren<Text>().text = tossData.TeamLongName[1];
    }
    void SetAlreadyPredictedToss()
    {
        if(tossData.TeamIds[0].Equals(tossData.AlreadyPredictedTeam))
            {
            TossToggles[0].isOn = true;
            TossToggles[1].isOn = false;
        }
        else
        {
            TossToggles[0].isOn = false;
            TossToggles[1].isOn = true;
        }
    }
    #endregion

    #region Match
    void SetMatchData()
    {
        MatchToggles[0].GetComponentInChildren<Text>().text = matchData.TeamLongName[0];
        MatchToggles[1].GetComponentInChildren<Text>().text = matchData.TeamLongName[1];
    }

    void SetAlreadyPredictedMatch()
    {
        if (matchData.TeamIds[0].Equals(matchData.AlreadyPredictedTeam))
        {
            MatchToggles[0].isOn = true;
            MatchToggles[1].isOn = false;
        }
        else
        {
            MatchToggles[0].isOn = false;
            MatchToggles[1].isOn = true;
        }
    }
    #endregion

    #region Submit

    public void OnTossSubmitBtnClick()
    {
        // With no team chosen it returns before the loader appears, so no spinner is shown without
        // a request.
        if (!TossToggles[0].isOn && !TossToggles[1].isOn)
        {
            return;
        }
        LoaderManager.ShowLoader();
        // Each selected toggle sends a request with the team id at the same index.
        if (TossToggles[0].isOn == true)
        {
            PredictTossMatch.Instance.PredictToss(GetTossCallBack, tossData.TeamIds[0]);
        }
        if (TossToggles[1].isOn == true)
        {
            PredictTossMatch.Instance.PredictToss(GetTossCallBack, tossData.TeamIds[1]);
        }
    }

    public void OnMatchSubmitBtnClick()
    {
        if (!MatchToggles[0].isOn && !MatchToggles[1].isOn)
        {
            return;
        }
        LoaderManager.ShowLoader();
        if (MatchToggles[0].isOn == true)
        {
            PredictTossMatch.Instance.PredictMatch(GetMatchCallBack, matchData.TeamIds[0]);
        }
        if (MatchToggles[1].isOn == true)
        {
            PredictTossMatch.Instance.PredictMatch(GetMatchCallBack,matchData.TeamIds[1]);
        }
    }

    /// <summary>
    /// Hides the loader in either outcome; on success the picker is hidden and the parsed message
    /// shown, on failure the picker stays open so the user can submit again.
    /// </summary>
    void GetTossCallBack(bool IsSuccessFull, string message)
    {
        Debug.Log("Hit");
        LoaderManager.HideLoader();
        if (IsSuccessFull)
        {
            Debug.Log("Succesfully Predicted : Team " + message);
            GameManager.instance.GameObjectVisibility(false, tossContent);
            tossMsg.text = parseMsg(message);
        }
        else
        {
            ErrorMsgManager.LogError("Could not predict right now.. Please try again");
        }
    }

    void GetMatchCallBack(bool IsSuccessFull, string message)
    {
        Debug.Log("Hit");
        LoaderManager.HideLoader();
        if (IsSuccessFull)
        {
            Debug.Log("Succesfully Predicted : Team " + message);
            GameManager.instance.GameObjectVisibility(false, matchContent);
            matchMsg.text = parseMsg(message);
        }
        else
        {
            ErrorMsgManager.LogError("Could not predict right now.. Please try again");
        }
    }

    /// <summary>
    /// Sets only the first two toggles and the button, matching the two-team layout.
    /// </summary>
    void SetTogglesOnOff(Toggle[] toggles, Button btn, bool Activate)
    {
        toggles[0].interactable = Activate;
        toggles[1].interactable = Activate;
        btn.interactable = Activate;
    }
    #endregion
}
