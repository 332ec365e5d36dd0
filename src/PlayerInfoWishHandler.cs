/*
 * Drives one player's wish button: it shows an active or inactive sprite and a count text such as
 * "3 Wishes" taken from WishHitDataFetch. Pressing it sends one wish request, and isClicked blocks
 * further presses unless the request fails. On success it records the player id on
 * WishTeamTabHandler, refreshes the counters there and marks the button active. SetWishBtnState
 * must run first because it supplies the player that the other methods use.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoWishHandler : MonoBehaviour {

    public Sprite active;
	public Sprite inactive;
	public Image img;
    public Text wishCountText;

    internal PlayerEntity playerInfo;

    bool isClicked;

    internal void SetWishBtnState (bool isActive, PlayerEntity _pInfo)
	{
        // Resetting isClicked here makes the button pressable again whenever it is set up as
        // inactive.
        isClicked = false;
        playerInfo = _pInfo;
		if ( isActive  )
		{
		    isClicked = true;
			img.sprite = active;
		}
		else
		{
			img.sprite = inactive;
        }
        SetWishCounterText ();
    }

    internal void SetWishCounterText ()
    {
        if (WishHitDataFetch.Instance == null || playerInfo == null)
        {
            wishCountText.text = "0 Wish";
            return;
        }

        string wishWord = "Wish";
        // The count arrives as a string and is parsed here, and only counts above 1 take the
        // plural: "0 Wish", "1 Wish", "2 Wishes".
        if (int.Parse (WishHitDataFetch.Instance.getPlayerWishCounts (playerInfo.PlayerId)) > 1)
        {
            wishWord = "Wishes";
        }

        wishCountText.text = WishHitDataFetch.Instance.getPlayerWishCounts (playerInfo.PlayerId) + " " + wishWord;
    }

    public void HrtBtn_Click()
	{
        if (!isClicked)
        {
            isClicked = true;
            WishHitDataFetch.Instance.PutPlayerWishHit (playerInfo.PlayerId, new OnServiceCallBack(OnGetDetailServiceCallBack));
        }
    }

    public void OnGetDetailServiceCallBack (bool isSuccessful, string error)
    {
        if (isSuccessful)
        {
            // On success the second argument is passed on only as a message for logging.
            OnSuccess (error);     
        }
        else
        {
            // Clearing isClicked after a failure lets the user try the wish again.
            isClicked = false;
            PopUpManager.instance.Show (string.Empty, "Slow or No Internet Connection.");
            Debug.LogError ("GetDetailService fail");
            Debug.LogError ("error :" + error);
        }
    }

	void OnSuccess(string Msg)
	{
        Debug.LogError ("OnSuccess " + Msg);
        WishTeamTabHandler.instance.alreadyClickedPlyId = playerInfo.PlayerId;
        WishTeamTabHandler.instance.SetWLSPlyHndrlWishCounter ();
        Debug.LogWarning(" id :: " + WishTeamTabHandler.instance.alreadyClickedPlyId);
		img.sprite = active;
        isClicked = true;
        SetWishCounterText ();
	}
}
