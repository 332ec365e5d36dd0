/*
 * Wraps one WWW request to a URL, posting the WWWForm when one is given. Start shows the loader
 * unless it is disabled, runs the request coroutine on CoroutineManager and registers FixedUpdate
 * as a callback that counts elapsed time. Whichever comes first, the finished request or the
 * timeout, goes through SendResponse, which hides the loader, unregisters the timer and passes a
 * ResponseInfo to the callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class UnityWWW : IDisposable
{
	string url;
	WWWForm wwwForm;
	CallBackOnRes callBackOnRes;

	/// <summary>
	/// Seconds summed from Time.deltaTime since Start, compared against resWaitTime.
	/// </summary>
	float currTime;

	public float resWaitTime = 10; // 10 Second delay 
    bool isDisableLoader;
    IEnumerator requestCo;
    #region CONSTRUCTOR
    public UnityWWW(string url, WWWForm wwwForm, CallBackOnRes _CallBackOnRes)
	{
		this.url = url;
		this.wwwForm = wwwForm;
		this.callBackOnRes = _CallBackOnRes;
	}

    public UnityWWW(string url, CallBackOnRes _CallBackOnRes)
    {
        // The constructor without a form never shows the loader.
        isDisableLoader = true;
        this.url = url;
        this.callBackOnRes = _CallBackOnRes;
    }
    #endregion

    #region FUNCTIONS
    public void FixedUpdate()
	{
		currTime += Time.deltaTime;
		if(currTime > resWaitTime)
		{
			// Disable WWW Loader
			StopOnTimeOut();
		}
	}

	~UnityWWW()
	{
		
	}

	public void Start()
	{
        if(!isDisableLoader)
		LoaderManager.ShowLoader();
		requestCo = MakeRequestCo (url, wwwForm);
		CoroutineManager.instance.StartCoroutine (requestCo);
		CoroutineManager.instance.AddCallBack (FixedUpdate);
    }


    public void StopOnTimeOut()
	{
		// Stopping the coroutine first keeps a late reply from sending a second response.
		if (requestCo != null) {
			CoroutineManager.instance.StopCoroutine (requestCo);
		}
		SendResponse (new ResponseInfo (null, new Error ("No response from server.time out", 101)));
	}

	void Clear()
	{
		CoroutineManager.instance.RemoveCallBack(FixedUpdate);
	}

	IEnumerator MakeRequestCo(string url, WWWForm form)
	{
		WWW www;
		if (form != null) {
			www = new WWW (url, form);
		} else {
			www = new WWW (url);
		}
		yield return www;
		// Any WWW error becomes error 102, and the www object is still passed along.
		if (www.error == null) {
			Debug.Log (www.text);
			SendResponse (new ResponseInfo (www, null));

		} else {
			SendResponse (new ResponseInfo (www, new Error ("Slow or No Internet Connection.", 102)));
		}
	}

	void SendResponse(ResponseInfo resInfo)
	{
        if (!isDisableLoader)
        {
            LoaderManager.HideLoader();
        }
        // Removing FixedUpdate stops the timer, so a timeout cannot follow a delivered response.
        Clear();
		if (callBackOnRes != null) {
			callBackOnRes (resInfo);
		} else {
			Debug.LogError ("Call back is null");
		}
	}
    #endregion

    public void Dispose()
    {
        GC.Collect(); // calling the Garbage collector to free the managed objects
        GC.WaitForPendingFinalizers(); // waits until garbage collector has freed up all the memory it can
        GC.SuppressFinalize(this);
    }

    public void DisableLoader()
    {
        isDisableLoader = true;
    }

}
