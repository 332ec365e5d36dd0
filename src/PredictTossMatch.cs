/*
 * Sends a user's toss or match prediction to the server and reports the outcome through one stored
 * callback. PredictToss and PredictMatch add the caller's callback and start a coroutine. That
 * coroutine posts a form built from login data and from the match ID and scorecard URL cached in
 * PredictionDataFetch. Each coroutine decodes the JSON reply and passes success and message to
 * CallBackHandler, which invokes and then clears the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PredictTossMatch : MonoBehaviour
{
    public static PredictTossMatch Instance;

    /// <summary>
    /// Multicast: every callback added before a reply arrives is invoked by that reply, and then
    /// the field is cleared.
    /// </summary>
    private OnServiceCallBack serviceCallBack;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// The coroutine is started by name, so the string must match the method name; teamID is sent
    /// as predict_answer.
    /// </summary>
    public void PredictToss(OnServiceCallBack callback, string teamID)
    {
        serviceCallBack += callback;
        StartCoroutine("predictToss", teamID);
    }
    public void PredictMatch(OnServiceCallBack callback, string teamID)
    {
        serviceCallBack += callback;
        StartCoroutine("predictMatch", teamID);
    }
    IEnumerator predictToss(string teamID)
    {
        Debug.Log(teamID);
        WWWForm rawData = new WWWForm();
        rawData.AddField("user_access_token", LoginManager.instance.userAccessToken);
        rawData.AddField("method", "manageTossprediction");
        rawData.AddField("app_version", Constants.APP_VERSION);
        rawData.AddField("user_id", LoginManager.instance.userId);
        // Read from the cached toss data, so GetTossDetails must already have created it.
        // scorecard_url is filled only when the fetched option was CanPredict; otherwise it is
        // sent as an empty string.
        rawData.AddField("match_id", PredictionDataFetch.Instance.TossData.matchID);
        rawData.AddField("predict_answer", teamID);
        rawData.AddField("scorecard_url", PredictionDataFetch.Instance.TossData.URl);
        WWW www = new WWW("https://prediction-server.example/index", rawData);
        yield return www;
        if (www.isDone)
        {
            if (www.error != null)
            {
                // On a transport error the callback gets the same message as any other failure.
                if(serviceCallBack!=null)
                    CallBackHandler(false, "Slow or No Internet Connection.");

                yield break;
            }

            print(www.text);
            string response = www.text;
            IDictionary dict = MiniJSON.JsonDecode(response) as IDictionary;
            // Status 1 passes the server's response_string as the success message, and status 0
            // reports the generic connection message. Any other status invokes nothing and leaves
            // the callback registered for the next reply.
            if (dict["status"].ToString().Equals("1"))
            {
                string Msg = dict["response_string"].ToString();
                if (serviceCallBack != null)
                    CallBackHandler(true, Msg);
            }
            else if (dict["status"].ToString().Equals("0"))
            {
                if (serviceCallBack != null)
                    CallBackHandler(false, "Slow or No Internet Connection.");
            }
        }
        else
        {
            if (serviceCallBack != null)
                CallBackHandler(false, "Slow or No Internet Connection.");
        }
    }
    
    /// <summary>
    /// Mirrors predictToss, using the match method name and the cached match data.
    /// </summary>
    IEnumerator predictMatch(string teamID)
    {
        WWWForm rawData = new WWWForm();
        rawData.AddField("user_access_token", LoginManager.instance.userAccessToken);
        rawData.AddField("method", "manageMatchprediction");
        rawData.AddField("app_version", Constants.APP_VERSION);
        rawData.AddField("user_id", LoginManager.instance.userId);
        rawData.AddField("match_id", PredictionDataFetch.Instance.MatchData.matchID);
        rawData.AddField("predict_answer", teamID);
        rawData.AddField("scorecard_url", PredictionDataFetch.Instance.MatchData.URl);
        WWW www = new WWW("https://prediction-server.example/index", rawData);
        yield return www;
        if (www.isDone)
        {
            if (www.error != null)
            {
                if (serviceCallBack != null)
                    CallBackHandler(false, "Slow or No Internet Connection.");

                yield break;
            }

            print(www.text);
            string response = www.text;
            IDictionary dict = MiniJSON.JsonDecode(response) as IDictionary;
            if (dict["status"].ToString().Equals("1"))
            {
                string Msg = dict["response_string"].ToString();
                if (serviceCallBack != null)
                    CallBackHandler(true, Msg);
            }
            else if (dict["status"].ToString().Equals("0"))
            {
                if (serviceCallBack != null)
                    CallBackHandler(false, "Slow or No Internet Connection.");
            }
        }
        else
        {
            if (serviceCallBack != null)
                CallBackHandler(false, "Slow or No Internet Connection.");
        }
    }

    /// <summary>
    /// Clearing after the call means one reply answers all pending callers once. A callback
    /// registered afterwards waits for a later reply.
    /// </summary>
    internal void CallBackHandler(bool success, string message)
    {
        serviceCallBack(success, message);
        serviceCallBack = null;
    }



    

    
}
/// <summary>
/// Holds one fetched toss or match state. TeamIds and TeamLongName are filled together, so the same
/// index names the same team. String fields start empty, so unset values read as empty strings.
/// </summary>
public class PredicData
{

    internal PredictionOption predictOption;
    internal String matchID = String.Empty;
    internal String Winner = String.Empty;
    internal String AlreadyPredictedTeam = String.Empty;
    internal List<String> TeamIds = new List<string>();
    internal List<String> TeamLongName = new List<string>();
    internal String Msg = String.Empty;
    internal String URl = String.Empty;
}
