/*
 * One player's detailed stats are requested with a form of its own, separate from
 * DashBoardWSHandler.Post, so no user_id is sent. Failures are reported through the stored
 * OnServiceCallBack as a false flag and a message rather than through the error popup. The reply
 * is parsed field by field into a new entity, which replaces PDetailStats only once every field
 * has parsed.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fetches one player's detailed stats into PDetailStats for the player detail panel.
/// </summary>
public class GetPlayerDetailedStats : MonoBehaviour
{
    public static GetPlayerDetailedStats Instance;

    internal PlayerDetailStatsEntity PDetailStats { get; private set; }

    /// <summary>
    /// Only the latest request's callback is kept; a second call before the first reply arrives
    /// replaces it, so both replies report to the second caller.
    /// </summary>
    OnServiceCallBack serviceCallBack;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The callback gets true once PDetailStats holds the player; on failure it gets false and
    /// the message, and PDetailStats keeps the last player.
    /// </summary>
    internal void GetDetailedStats(string playerId, OnServiceCallBack callBack)
    {
        serviceCallBack = callBack;
        WWWForm _wwwForm = new WWWForm();
        _wwwForm.AddField("app_version", Constants.APP_VERSION);
        _wwwForm.AddField("user_access_token", LoginManager.instance.userAccessToken);
        _wwwForm.AddField("method", "getPlayerDetailedStats");
        _wwwForm.AddField("player_id", playerId);
        UnityWWW unityWWW = new UnityWWW(Constants.SERVICE_URL, _wwwForm, OnGetDetailedStats);
        unityWWW.Start();
        unityWWW = null;
    }

    void OnGetDetailedStats(ResponseInfo rInfo)
    {
        bool isSuccessful = false;
        // These defaults describe a network failure, so a null www or a www with an error reaches
        // the callback as false and the internet message.
        string error = Constants.INTERNET_ISSUES_MSG;
        if (rInfo.www != null && rInfo.www.error == null)
        {
            try
            {
                IDictionary root = (IDictionary)MiniJSON.JsonDecode(rInfo.www.text);
                if (root["status"].ToString().Equals("1"))
                {
                    // The property is assigned only after ParseDetailStats returns, so a throw
                    // partway through leaves the previous player in place.
                    PDetailStats = ParseDetailStats(ConverterScript.DictToDict(root, "data"));
                    isSuccessful = true;
                    error = string.Empty;
                }
                else
                {
                    error = root["response_string"].ToString();
                }
            }
            catch (Exception _e)
            {
                Debug.LogError(_e.StackTrace);
                // The catch covers a missing key or a value that int.Parse or float.Parse rejects,
                // reported as the parsing message.
                error = Constants.PARSING_OR_FIREWALL_ERROR_MSG;
            }
        }
        // The response is released before the callback runs, whatever the outcome.
        rInfo.Dispose();
        if (serviceCallBack != null)
            serviceCallBack(isSuccessful, error);
    }

    PlayerDetailStatsEntity ParseDetailStats(IDictionary data)
    {
        PlayerDetailStatsEntity stats = new PlayerDetailStatsEntity();
        // Every numeric field must be present and parse as a number; one bad value throws and
        // fails the whole reply.
        stats.playerId = int.Parse(data["playerId"].ToString());
        stats.playerName = data["playerName"].ToString();
        stats.coverImgUrl = data["coverImgUrl"].ToString();
        stats.bornDate = data["bornDate"].ToString();
        stats.battingStyle = data["battingStyle"].ToString();
        stats.bowlingStyle = data["bowlingStyle"].ToString();
        stats.nationality = data["nationality"].ToString();
        stats.birthPlace = data["birthPlace"].ToString();
        stats.biodata = data["biodata"].ToString();
        stats.gameMode = data["gameMode"].ToString();
        stats.role = data["role"].ToString();
        stats.battingMatchCount = int.Parse(data["battingMatchCount"].ToString());
        stats.totalRuns = int.Parse(data["totalRuns"].ToString());
        stats.highestScore = int.Parse(data["highestScore"].ToString());
        stats.battingAvg = float.Parse(data["battingAvg"].ToString());
        stats.battingStrikeRate = float.Parse(data["battingStrikeRate"].ToString());
        stats.hundreds = int.Parse(data["hundreds"].ToString());
        stats.fifties = int.Parse(data["fifties"].ToString());
        stats.bowlingMatchCount = int.Parse(data["bowlingMatchCount"].ToString());
        stats.totalWickets = int.Parse(data["totalWickets"].ToString());
        stats.bestBowlingFigure = data["bestBowlingFigure"].ToString();
        stats.bowlingEconomy = float.Parse(data["bowlingEconomy"].ToString());
        stats.balls = int.Parse(data["balls"].ToString());
        stats.fourWicketHalls = int.Parse(data["fourWicketHalls"].ToString());
        stats.fiveWicketHalls = int.Parse(data["fiveWicketHalls"].ToString());
        return stats;
    }
}
