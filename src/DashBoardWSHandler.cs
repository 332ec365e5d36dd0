/*
 * Each request method hands Post a service method name and a delegate that turns the decoded JSON
 * reply into the callback to run next. Post builds the form, sends it through UnityWWW, checks the
 * status and disposes the response, and only then runs what the delegate returned. Most delegates
 * clear a DataManager list and refill it, so the caller's callback reads the new lists. Others
 * parse one entity and wrap the caller's typed callback in a parameterless lambda.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dashboard's service calls. Each reply fills DataManager or is parsed into its entity, then
/// the caller's callback runs. A failed request shows the internet message and a reply with status
/// 0 its response_string, both in the error popup; the lists stay as they were and no callback runs.
/// </summary>
public class DashBoardWSHandler : MonoBehaviour
{
    /// <summary>
    /// Awake sets this with no check, so the handler awakened last is the one GetCricketAPI and the
    /// other callers reach.
    /// </summary>
    public static DashBoardWSHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    internal void GetTeamPlayers(CallBack callBack)
    {
        // Every player is parsed into a local list before the shared list is cleared, so an entry
        // that throws during parsing leaves the old players in place; Post's catch then shows the
        // parsing message.
        Post("getGujratPlayerList", delegate (IDictionary root)
        {
            List<PlayerEntity> players = new List<PlayerEntity>();
            foreach (IDictionary player in (IList)root["data"])
                players.Add(ConverterScript.GetPlayerObjFromIDictionary(player, false));
            DataManager.instance.ClearRajkotPlayersList();
            players.ForEach(DataManager.instance.AddItemInRajkotPlayersList);
            return callBack;
        });
    }

    internal void GetScoreUpdate(CallBackWithMatcheData callBack)
    {
        Post("getScoreUpdate", delegate (IDictionary root)
        {
            MatchEntity match = ConverterScript.ParseMatchData((IDictionary)root["data"]);
            // The lambda captures the parsed match, so callBack receives the entity after Post has
            // disposed the response rather than reading the raw reply.
            return () => callBack(match);
        });
    }

    internal void GetScoreCard(CallBack callBack)
    {
        Post("getScoreCard", delegate (IDictionary root)
        {
            IList matches = (IList)root["data"];
            DataManager.instance.ClearSocreCardList();
            foreach (IDictionary match in matches)
                DataManager.instance.AddItemInSocreCardList(ConverterScript.ParseMatchDataForScoreCard(match));
            return callBack;
        });
    }

    internal void GetTeamStats(CallBackWithGLStats callBack)
    {
        Post("getTeamStats", delegate (IDictionary root)
        {
            GLStats stats = ConverterScript.ParseGLStats((IDictionary)root["data"]);
            return () => callBack(stats);
        });
    }

    internal void GetTournamentsStats(CallBackWithTournamentstats callBack)
    {
        Post("getTournamentStats", delegate (IDictionary root)
        {
            Tournamentstats stats = ConverterScript.ParseTournamentstats((IDictionary)root["data"]);
            return () => callBack(stats);
        });
    }

    internal void GetLatestNews(CallBack callBack)
    {
        // A null method makes Post skip the form and the status check and fetch the news URL
        // instead; that reply keeps its items under "news" rather than "data".
        Post(null, delegate (IDictionary root)
        {
            IList news = (IList)root["news"];
            DataManager.instance.ClearViewNewsList();
            foreach (IDictionary item in news)
                DataManager.instance.AddItemIntoViewNewsList(new ViewNewsEntity {
                    headline = ConverterScript.DictToStrValue(item, "headline"),
                    summary = ConverterScript.DictToStrValue(item, "summary"),
                    image_url = ConverterScript.DictToStrValue(item, "image_url"),
                    url = ConverterScript.DictToStrValue(item, "url") });
            return callBack;
        });
    }

    internal void GetGames(CallBack callBack)
    {
        Post("getGames", delegate (IDictionary root)
        {
            IList games = (IList)root["data"];
            DataManager.instance.ClearGameList();
            foreach (IDictionary game in games)
                DataManager.instance.AddItemIntoGameList(new GameEntity(game.DictToStrValue("id"), game.DictToStrValue("name"),
                    game.DictToStrValue("play_store_link"), game.DictToStrValue("img_link"), false));
            return callBack;
        });
    }

    /// <summary>
    /// The first three users fill the top-three list and every user a ranking row; the signed-in
    /// user's row carries their points, which are kept.
    /// </summary>
    internal void GetLeaderboardRanking(CallBack callBack)
    {
        Post("getLeaderboard", delegate (IDictionary root)
        {
            IList users = (IList)root["data"];
            DataManager.instance.ClearLeaderboardUsrList();
            DataManager.instance.ClearLeaderboardUsrRankingList();
            for (int i = 0; i < users.Count; i++)
            {
                IDictionary user = (IDictionary)users[i];
                LeaderboardEntity entity = new LeaderboardEntity(user.DictToStrValue("user_id"), user.DictToStrValue("points"),
                    user.DictToStrValue("users_name"), user.DictToStrValue("rank"));
                // Position in the server's list decides the top three, not the rank field; with
                // five users the top list holds entries 0 to 2 and the ranking list all five.
                if (i < 3)
                    DataManager.instance.AddItemIntoLeaderboardUsrList(entity);
                DataManager.instance.AddItemIntoLeaderboardUsrRankingList(entity);
                // The points are saved inside the loop, before callBack runs, so a screen
                // refreshed by the callback already reads the updated value.
                if (entity.IsSelfUser)
                {
                    LoginManager.instance.userPoints = entity.Points;
                    LoginManager.instance.SaveValues();
                }
            }
            return callBack;
        });
    }

    internal void GetGetWeeklyWinnerRanking(CallBack callBack)
    {
        Post("getWeeklyWinnerRanking", delegate (IDictionary root)
        {
            IList users = (IList)root["data"];
            DataManager.instance.ClearTrivaRankingList();
            foreach (IDictionary user in users)
                DataManager.instance.AddItemIntoTrivaRankingList(new TrivaRankingEntity(user.DictToStrValue("user_id"), user.DictToStrValue("points"),
                    user.DictToStrValue("submited_date"), user.DictToStrValue("users_name"), user.DictToStrValue("rank")));
            return callBack;
        });
    }

    /// <summary>
    /// The server keeps the edit; the new values are then saved here before the callback.
    /// </summary>
    internal void EditProfile(string userName, string emailId, string place, CallBack callBack)
    {
        // The arguments, not the reply, are stored locally, and only after a status "1" reply; the
        // three name/value pairs after the delegate become form fields.
        Post("editProfile", delegate (IDictionary root)
        {
            LoginManager.instance.userName = userName;
            LoginManager.instance.userEmail = emailId;
            LoginManager.instance.location = place;
            LoginManager.instance.SaveValues();
            return callBack;
        }, "users_name", userName, "email_id", emailId, "location", place);
    }

    internal void GetMatchCountInDay(CallBackWithString callBack)
    {
        Post("getMatchCountInDay", delegate (IDictionary root)
        {
            // The message comes from response_string of a successful reply, the same key Post
            // shows when the status is not "1".
            string message = root["response_string"].ToString();
            return () => callBack(message);
        });
    }

    /// <summary>
    /// Posts the method with the session's fields and the extra name/value pairs to the service, or
    /// with no method gets the news list. onReply reads a good reply and returns what runs next.
    /// </summary>
    internal void Post(string method, Func<IDictionary, CallBack> onReply, params string[] fields)
    {
        // With no method, no form is built and no session fields are sent.
        WWWForm form = null;
        if (method != null)
        {
            form = new WWWForm();
            form.AddField("app_version", Constants.APP_VERSION);
            form.AddField("user_access_token", LoginManager.instance.userAccessToken);
            form.AddField("user_id", LoginManager.instance.userId);
            form.AddField("method", method);
            // The extra fields are read in pairs, i stepping by 2: EditProfile's six strings
            // become three fields, users_name, email_id and location.
            for (int i = 0; i < fields.Length; i += 2)
                form.AddField(fields[i], fields[i + 1]);
        }
        UnityWWW unityWWW = new UnityWWW(method != null ? Constants.SERVICE_URL : Constants.TICKER_NEWS_URL, form, delegate (ResponseInfo rInfo)
        {
            // The next step is collected here and run only after Dispose, so no callback runs on a
            // failed request, on a status other than "1", or on a throw.
            CallBack next = null;
            if (rInfo.www != null && rInfo.www.error == null)
            {
                try
                {
                    IDictionary root = (IDictionary)MiniJSON.JsonDecode(rInfo.www.text);
                    // The status is compared as text after ToString, so both a numeric 1 and the
                    // string "1" count as success; news replies skip the check.
                    if (method == null || root["status"].ToString().Equals("1"))
                        next = onReply(root);
                    else
                        ErrorMsgManager.LogError(root["response_string"].ToString());
                }
                catch (Exception _e)
                {
                    Debug.LogError("Requred Firewall login or Parsing Error !!" + _e);
                    ErrorMsgManager.LogError(Constants.PARSING_OR_FIREWALL_ERROR_MSG);
                }
            }
            else
            {
                ErrorMsgManager.LogError(Constants.INTERNET_ISSUES_MSG);
            }
            // The response is released on every path before the next step runs.
            rInfo.Dispose();
            if (next != null)
                next();
        });
        // The request only starts here; the delegate above runs later, when the reply arrives.
        unityWWW.Start();
    }
}
