/*
 * Talks to one wish web service through form POSTs. Two reads fetch the team wish count and every
 * player's wish count, and two writes record a wish for the team or for one player. Each entry
 * point starts a coroutine that posts a form, waits for the reply and decodes the JSON with
 * MiniJSON; when response_string is "Success", it stores the counts in WishListTeamCounter or
 * WishListPlayerData, which the UI handlers read back through getTeamWishCount and
 * getPlayerWishCounts. Results reach the caller's callback through serviceCallBack and
 * CallBackHandler. Awake must run before any caller uses Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

public class WishHitDataFetch : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so the instance that wakes last is the one other scripts reach to read counts
    /// and send wishes.
    /// </summary>
    public static WishHitDataFetch Instance;
    /// <summary>
    /// Team count as text; it stays null until a team fetch or a team wish succeeds.
    /// </summary>
    internal string WishListTeamCounter;
    /// <summary>
    /// Maps player_id to that player's wish count as text. A player list fetch replaces it whole,
    /// and a player wish updates one entry.
    /// </summary>
    internal Dictionary<string, string> WishListPlayerData = new Dictionary<string, string>();

    private string url = "http://wishservice.example/index";
    /// <summary>
    /// Each request attaches its own callback here only when its reply has arrived, and
    /// CallBackHandler invokes it once, then clears it.
    /// </summary>
    private OnServiceCallBack serviceCallBack;

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// StartCoroutine by method name passes the single callback argument, so the name must match
    /// the coroutine method exactly.
    /// </summary>
    internal void FetchWishTeamListData(OnServiceCallBack _callback) {
        this.StartCoroutine("getTeamWishListData", _callback);
    }

    internal void FetchWishPlayerListData(OnServiceCallBack _callback) {
        this.StartCoroutine("getPlayersWishListData", _callback);
    }

    /// <summary>
    /// Like the fetch methods, the wish posts hand their callback to the coroutine, so a reply
    /// reaches only its own request's callback.
    /// </summary>
    internal void PutTeamWishHit(OnServiceCallBack _callback) {
        this.StartCoroutine("putTeamHit", _callback);
    }

    /// <summary>
    /// Uses the IEnumerator overload because this coroutine takes two arguments, which the
    /// name-based overload cannot pass.
    /// </summary>
    internal void PutPlayerWishHit(string playerID, OnServiceCallBack _callback) {
        this.StartCoroutine(this.putPlayerHit(playerID, _callback));
    }

    /// <summary>
    /// Unknown ids read as "0", so callers can int.Parse the result without handling a missing key.
    /// </summary>
    internal string getPlayerWishCounts(string playerID) {
        if (WishListPlayerData.ContainsKey(playerID)) {
            return WishListPlayerData[playerID];
        } else {
            return "0";
        }
    }

    /// <summary>
    /// Returns null until some team request has succeeded.
    /// </summary>
    internal string getTeamWishCount() {
        return this.WishListTeamCounter;
    }

    /// <summary>
    /// Posts getAllGujratPlayerWishList and, on success, rebuilds WishListPlayerData from the data
    /// array. For example, entries {player_id 7, wishCount 3} and {player_id 9, wishCount 0} give
    /// keys "7" -&gt; "3" and "9" -&gt; "0".
    /// </summary>
    IEnumerator getPlayersWishListData(OnServiceCallBack _callback) {
        WWWForm rawData = new WWWForm();
        rawData.AddField("user_access_token", "IPLguest");
        rawData.AddField("method", "getAllGujratPlayerWishList");
        rawData.AddField("app_version", Constants.APP_VERSION);
        WWW www = new WWW(this.url, rawData);
        yield return www;

        // yield return on a WWW resumes only after the request has finished, so this check passes
        // once the wait ends.
        if (www.isDone) {
            if (www.error != null) {
                Debug.LogError("Wish Player List Not Fetched");
                if (_callback != null) {
                    // Attaching and invoking happen in one step with no yield between them, so no
                    // other coroutine can add its own callback in between.
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
                yield break;
            }
            string recivedStr = www.text;
            // If the reply is not a JSON object, dict is null and the next line throws, which ends
            // the coroutine with no callback.
            var dict = MiniJSON.JsonDecode(recivedStr) as IDictionary;
            var result = dict["response_string"];
            if (result.Equals("Success")) {
                var Players = dict["data"] as IList;
                // A fresh dictionary drops any ids missing from this reply. A duplicate player_id
                // makes Add throw, which ends the coroutine before the callback runs.
                this.WishListPlayerData = new Dictionary<string, string>();
                foreach (IDictionary player in Players) {
                    this.WishListPlayerData.Add(player["player_id"].ToString(), player["wishCount"].ToString());
                }
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(true, string.Empty);
                }
            } else {
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Posts getGujratTeamWishCount and stores the top-level wishCount. The callback gets an empty
    /// message on success and on failure.
    /// </summary>
    IEnumerator getTeamWishListData(OnServiceCallBack _callback) {
        WWWForm rawData = new WWWForm();
        rawData.AddField("user_access_token", "IPLguest");
        rawData.AddField("method", "getGujratTeamWishCount");
        rawData.AddField("app_version", Constants.APP_VERSION);
        WWW www = new WWW(this.url, rawData);
        yield return www;

        if (www.isDone) {
            if (www.error != null) {
                Debug.LogError("Wish Player List Not Fetched");
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
                yield break;
            }
            string recivedStr = www.text;
            var dict = MiniJSON.JsonDecode(recivedStr) as IDictionary;
            var result = dict["response_string"];
            if (result.Equals("Success")) {
                this.WishListTeamCounter = dict["wishCount"].ToString();
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(true, string.Empty);
                }
            } else {
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Posts teamWishList. The reply's wishCount is the updated team count; it is stored and also
    /// passed on as the success message.
    /// </summary>
    IEnumerator putTeamHit(OnServiceCallBack _callback) {
        WWWForm rawData = new WWWForm();
        rawData.AddField("user_access_token", "IPLguest");
        rawData.AddField("method", "teamWishList");
        rawData.AddField("app_version", Constants.APP_VERSION);
        WWW www = new WWW(this.url, rawData);
        yield return www;

        if (www.isDone) {
            if (www.error != null) {
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
                yield break;
            }
            string recivedStr = www.text;
            var dict = MiniJSON.JsonDecode(recivedStr) as IDictionary;
            var result = dict["response_string"];
            if (result.Equals("Success")) {
                this.WishListTeamCounter = dict["wishCount"].ToString();
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(true, WishListTeamCounter);
                }
            } else {
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Posts playerWishList for one player_id and writes the returned count into that player's
    /// entry, adding the entry if it is absent.
    /// </summary>
    IEnumerator putPlayerHit(string PlayerID, OnServiceCallBack _callback) {
        WWWForm rawData = new WWWForm();
        rawData.AddField("user_access_token", "IPLguest");
        rawData.AddField("method", "playerWishList");
        rawData.AddField("app_version", Constants.APP_VERSION);
        rawData.AddField("player_id", PlayerID);
        WWW www = new WWW(this.url, rawData);
        yield return www;

        if (www.isDone) {
            if (www.error != null) {
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
                yield break;
            }
            string recivedStr = www.text;
            var dict = MiniJSON.JsonDecode(recivedStr) as IDictionary;
            var result = dict["response_string"];
            if (result.Equals("Success")) {
                // Parsing and reformatting normalises the text, so "05" becomes "5". Text that is
                // not an integer throws FormatException, and then no callback runs.
                int PlayerWishCount = int.Parse(dict["wishCount"].ToString());
                this.WishListPlayerData[PlayerID] = PlayerWishCount.ToString();
                Debug.Log(PlayerWishCount.ToString());
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(true, PlayerWishCount.ToString());
                }
            } else {
                if (_callback != null) {
                    this.serviceCallBack += _callback;
                    this.CallBackHandler(false, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Callers must attach a callback to serviceCallBack first. Clearing it means the next request
    /// starts with no callbacks attached.
    /// </summary>
    internal void CallBackHandler(bool success, string message) {
        // Every caller in this class attaches one non-null callback just before this call, so the
        // delegate holds exactly that callback.
        this.serviceCallBack(success, message);
        this.serviceCallBack = null;
    }
}
