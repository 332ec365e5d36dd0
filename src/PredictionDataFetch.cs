/*
 * Fetches the current toss and match prediction state from the server and passes control to
 * PredictionManager's matching layout method. Enabling the component starts both fetches. Each
 * fetch resets its PredicData, posts a form, decodes the JSON reply, fills the fields its
 * prediction option needs, and then calls the layout method. PredictTossMatch later reads matchID
 * and URl from these objects when submitting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PredictionDataFetch : MonoBehaviour
{
    /// <summary>
    /// Set in Start, which runs after the first OnEnable has already started both fetches.
    /// </summary>
    public static PredictionDataFetch Instance;
    internal PredicData TossData;
    internal PredicData MatchData;
    


    void Start()
    {
        Instance = this;
    }
    /// <summary>
    /// Runs each time the component is enabled, refetching both states.
    /// </summary>
    void OnEnable()
    {
        GetTossDetails();
        GetMatchDetails();
    }

    public void GetTossDetails()
    {
        // A fresh object is needed because the team lists are only appended to; reusing the old
        // one would repeat every team.
        TossData = new PredicData();
        StartCoroutine("FetchTossData");
    }

    public void GetMatchDetails()
    {
        MatchData = new PredicData();
        StartCoroutine("FetchMatchData");
    }
    
    IEnumerator FetchTossData()
    {
        WWWForm rawData = new WWWForm();
	rawData.AddField("user_access_token", LoginManager.instance.userAccessToken);
	rawData.AddField("method", "predictedForToss");
	rawData.AddField("app_version", Constants.APP_VERSION);
	rawData.AddField("user_id", LoginManager.instance.userId);
        WWW www = new WWW("https://prediction-server.example/index", rawData);
        yield return www;
        if (www.isDone)
        {
            print(www.text);
            // Reset before the error check, so a failed request shows the layout with option Null.
            TossData.predictOption = PredictionOption.Null;
            if (www.error != null)
            {
                Debug.LogError("Wish Player List Not Fetched");
                PredictionManager.Instance.ShowTossLayout();
                yield break;
            }
            string response = www.text;


            IDictionary dict = MiniJSON.JsonDecode(response) as IDictionary;
            // Read before the status check, so the server's message is kept for both success and
            // failure replies.
            TossData.Msg = dict["response_string"].ToString();
            if (dict["status"].ToString().Equals("1"))
            {
                // The number is cast straight to PredictionOption, so the server's codes must
                // equal the enum's underlying values.
                TossData.predictOption = (PredictionOption)int.Parse(dict["predicttoss"].ToString());
                Debug.Log("predictOpt " + TossData.predictOption);
                object data = dict["data"];
                // PredictionClosed keeps the winner and the user's earlier pick. AlreadyPredict
                // keeps the pick and the team list. CanPredict keeps the scorecard URL and the
                // team list. match_id is stored in every status 1 case.
                if (TossData.predictOption == PredictionOption.PredictionClosed) {
                    TossData.Winner = ConverterScript.DictToStrValue((IDictionary)data, "toss_winner_team");
                    TossData.AlreadyPredictedTeam = ConverterScript.DictToStrValue((IDictionary)data, "alreay_predicted_team");
                }
                TossData.matchID = ConverterScript.DictToStrValue((IDictionary)data, "match_id");
                if (TossData.predictOption == PredictionOption.AlreadyPredict)
                {
                    TossData.AlreadyPredictedTeam = ConverterScript.DictToStrValue((IDictionary)data, "alreay_predicted_team");
                    // Yielding the nested coroutine makes ShowTossLayout wait until the team lists
                    // are filled.
                    yield return StartCoroutine("FetchTossTeams", data);
                }
                if (TossData.predictOption == PredictionOption.CanPredict)
                {
                    TossData.URl = ConverterScript.DictToStrValue((IDictionary)data, "scorecard_url");
                    yield return StartCoroutine("FetchTossTeams", data);
                }
            }
            else if (dict["status"].ToString().Equals("0"))
            {
                TossData.predictOption = PredictionOption.Null;
                Debug.LogError("error:" + dict["error"] + " :status:" + dict["status"] + " :response_string:" + dict["response_string"]);
            }
        }
        // Together with the early call on a transport error, this makes every run that does not
        // throw show the toss layout exactly once.
        PredictionManager.Instance.ShowTossLayout();
    }

    
    /// <summary>
    /// Each entry in data's teams list must hold name and id, and both lists grow in the same
    /// order. yield return 0 ends the coroutine after one frame.
    /// </summary>
    IEnumerator FetchTossTeams(object data)
    {
        IList dataTeams = (IList)((IDictionary)data)["teams"];
        foreach (IDictionary team in dataTeams)
        {
            TossData.TeamLongName.Add(team["name"].ToString());
            TossData.TeamIds.Add(team["id"].ToString());

        }
        yield return 0;
    }
    

    /// <summary>
    /// Same flow as FetchTossData, using predictedForMatch, the predictmatch option,
    /// match_winner_team and ShowMatchLayout.
    /// </summary>
    IEnumerator FetchMatchData()
    {
        WWWForm rawData = new WWWForm();
	rawData.AddField("user_access_token", LoginManager.instance.userAccessToken);
	rawData.AddField("method", "predictedForMatch");
	rawData.AddField("app_version", Constants.APP_VERSION);
	rawData.AddField("user_id", LoginManager.instance.userId);
        WWW www = new WWW("https://prediction-server.example/index", rawData);
        yield return www;
        if (www.isDone)
        {
            print(www.text);
            MatchData.predictOption = PredictionOption.Null;
            if (www.error != null)
            {
                Debug.LogError("Wish Player List Not Fetched");
                PredictionManager.Instance.ShowMatchLayout();
                yield break;
            }
            string response = www.text;


            IDictionary dict = MiniJSON.JsonDecode(response) as IDictionary;
            MatchData.Msg = dict["response_string"].ToString();
            if (dict["status"].ToString().Equals("1"))
            {
                MatchData.predictOption = (PredictionOption)int.Parse(dict["predictmatch"].ToString());
                Debug.Log("predictOpt " + MatchData.predictOption);
                object data = dict["data"];
                if (MatchData.predictOption == PredictionOption.PredictionClosed)
                {
                    MatchData.Winner = ConverterScript.DictToStrValue((IDictionary)data, "match_winner_team");
                    MatchData.AlreadyPredictedTeam = ConverterScript.DictToStrValue((IDictionary)data, "alreay_predicted_team");
                }
                MatchData.matchID = ConverterScript.DictToStrValue((IDictionary)data, "match_id");
                if (MatchData.predictOption == PredictionOption.AlreadyPredict)
                {
                    MatchData.AlreadyPredictedTeam = ConverterScript.DictToStrValue((IDictionary)data, "alreay_predicted_team");
                    yield return StartCoroutine("FetchMatchTeams", data);
                }
                if (MatchData.predictOption == PredictionOption.CanPredict)
                {
                    MatchData.URl = ConverterScript.DictToStrValue((IDictionary)data, "scorecard_url");
                    yield return StartCoroutine("FetchMatchTeams", data);
                }
            }
            else if (dict["status"].ToString().Equals("0"))
            {
                MatchData.predictOption = PredictionOption.Null;
                Debug.LogError("error:" + dict["error"] + " :status:" + dict["status"] + " :response_string:" + dict["response_string"]);
            }
        }
        PredictionManager.Instance.ShowMatchLayout();
    }


    /// <summary>
    /// Same as FetchTossTeams, appending to MatchData's lists.
    /// </summary>
    IEnumerator FetchMatchTeams(object data)
    {
        IList dataTeams = (IList)((IDictionary)data)["teams"];
        foreach (IDictionary team in dataTeams)
        {
            MatchData.TeamLongName.Add(team["name"].ToString());
            MatchData.TeamIds.Add(team["id"].ToString());

        }
        yield return 0;
    }
}
