/*
 * Sends a request to delete the current user's toss prediction when the component starts with
 * ClearIt set. The coroutine posts the login token, user id and app version as a form, waits for
 * the reply, then logs the decoded response string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ClearData : MonoBehaviour {

	public bool ClearIt;
	// Use this for initialization
	void Start () {
		if (ClearIt) {
			// The coroutine is started by name, so this string must match the method name.
			StartCoroutine("ClearDataForUser");
		}

	
	}
	
	void Update () {
	
	}

	IEnumerator ClearDataForUser()
	{
		WWWForm rawData = new WWWForm ();
		rawData.AddField ("user_access_token", LoginManager.instance.userAccessToken);
		rawData.AddField ("method", "deleteTossprediction");
		rawData.AddField ("app_version", Constants.APP_VERSION);
		rawData.AddField ("user_id", LoginManager.instance.userId);

		WWW www = new WWW ("https://api.example/index", rawData);
		yield return www;
		if (www.isDone && www.error == null) {
			print (www.text);
			
			string jsonData = www.text;
			IDictionary dict = (IDictionary)MiniJSON.JsonDecode(jsonData);
			Debug.Log(dict["response_string"].ToString());
			
			
			string status = dict["status"].ToString();
			if(status.Equals("1"))
			{
				
			}else if(status.Equals("0"))
			{
				
			}
		}
	}
}
