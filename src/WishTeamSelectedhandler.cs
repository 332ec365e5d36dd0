/*
 * Drives the team wish button in a list. It shows the stored team count with "Wish" or "Wishes"
 * and sends one team wish on click through WishHitDataFetch. IsClicked is set before the request
 * so repeat clicks do nothing. A failed reply clears it to allow a retry, and a successful one
 * keeps the heart on and refreshes the count from the value putTeamHit stored.
 */
using UnityEngine;

public class WishTeamSelectedhandler : MonoBehaviour {
    public SpriteText wishCountText;
    public GameObject HrtOn;
    public GameObject HrtOff;
    /// <summary>
    /// Held only in this instance, so a new instance starts unclicked.
    /// </summary>
    bool IsClicked;

    void Start() {
    }

    void OnEnable() {
        if (IsClicked) {
            HrtOn.SetActive(true);
            HrtOff.SetActive(false);
        } else {
            HrtOn.SetActive(false);
            HrtOff.SetActive(true);
        }
        this.SetWishCounterText();
    }

    internal void SetWishCounterText() {
        // getTeamWishCount is null until a team request succeeds, so the count reads 0 until then.
        if (WishHitDataFetch.Instance == null || WishHitDataFetch.Instance.getTeamWishCount() == null) {
            this.wishCountText.Text = "0 Wish";
            return;
        }
        string wishWord = "Wish";
        // For example, "1" shows "1 Wish" and "2" shows "2 Wishes".
        if (int.Parse(WishHitDataFetch.Instance.getTeamWishCount()) > 1) {
            wishWord = "Wishes";
        }
        this.wishCountText.Text = WishHitDataFetch.Instance.getTeamWishCount() + " " + wishWord;
    }

    public void PlayerBtn_Click() {
        if (!IsClicked) {
            IsClicked = true;
            WishHitDataFetch.Instance.PutTeamWishHit(new OnServiceCallBack(OnGetDetailServiceCallBack));
        }
    }

    /// <summary>
    /// On success the string holds the team count from putTeamHit.
    /// </summary>
    public void OnGetDetailServiceCallBack(bool isSuccessful, string error) {
        if (isSuccessful) {
            OnSuccess(error);
        } else {
            IsClicked = false;
            PopUpManager.instance.Show(string.Empty, "Slow or No Internet Connection.");
            Debug.LogError("GetDetailService fail");
            Debug.LogError("error :" + error);
        }
    }

    private void OnSuccess(string wishCount) {
        Debug.LogError("OnSuccess " + wishCount);
        HrtOn.SetActive(true);
        HrtOff.SetActive(false);
        IsClicked = true;
        this.GetComponent<UIListItem>().whenToInvoke = POINTER_INFO.INPUT_EVENT.NO_CHANGE;
        this.SetWishCounterText();
    }
}
