/*
 * Drives a team wish tab with an active and an inactive sprite and a count label. It also keeps
 * the list of player rows so their counts and heart states can be refreshed together. A click
 * sends one team wish through WishHitDataFetch, guarded by IsClicked as in the other wish
 * handlers. Update rewrites the label every frame from the PlayerPrefs key totalWishes, so the
 * text set by SetWishCounterText lasts at most until the next frame.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WishTeamTabHandler : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach the tab.
    /// </summary>
    public static WishTeamTabHandler instance;
    public UnityEngine.UI.Text wishCountText;
    public Sprite active;
    public Sprite inActive;
    bool IsClicked;
    public Image img;
    internal List<WishListSelectedPlayerHandler> wLSPlyHndrl = new List<WishListSelectedPlayerHandler>();
    /// <summary>
    /// Player id whose row is marked as wished on the next SetWLSPlyHndrlWishCounter pass.
    /// </summary>
    internal string alreadyClickedPlyId = string.Empty;
    internal void ClearWLSPlyHndrl() {
        this.wLSPlyHndrl.Clear();
    }

    /// <summary>
    /// Marks the matching row as clicked before refreshing it, so that row's SetWishCounterText
    /// also turns its heart on.
    /// </summary>
    internal void SetWLSPlyHndrlWishCounter() {
        for (int i = 0; i < this.wLSPlyHndrl.Count; i++) {
            if (this.wLSPlyHndrl[i].playerInfo.PlayerId.Equals(this.alreadyClickedPlyId)) {
                this.wLSPlyHndrl[i].IsClicked = true;
            }
            this.wLSPlyHndrl[i].SetWishCounterText();
        }
    }

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Shows the active sprite only after a click.
    /// </summary>
    internal void SetUI() {
        if (IsClicked) {
            this.img.sprite = this.active;
        } else {
            this.img.sprite = this.inActive;
        }
    }

    internal void SetWishCounterText() {
        if (WishHitDataFetch.Instance == null) {
            this.wishCountText.text = "0 Wish";
            return;
        }
        string wishWord = "Wish";
        if (int.Parse(WishHitDataFetch.Instance.getTeamWishCount()) > 1) {
            wishWord = "Wishes";
        }
        this.wishCountText.text = WishHitDataFetch.Instance.getTeamWishCount() + " " + wishWord;
    }

    public void PlayerBtn_Click() {
        if (!IsClicked) {
            IsClicked = true;
            WishHitDataFetch.Instance.PutTeamWishHit(new OnServiceCallBack(OnGetDetailServiceCallBack));
        }
    }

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
        this.img.sprite = this.active;
        IsClicked = true;
        this.SetWishCounterText();
    }

    void Update() {
        // Reads 0 when totalWishes has never been stored, since 0 is PlayerPrefs.GetInt's default.
        this.wishCountText.text = PlayerPrefs.GetInt("totalWishes") + " wishes";
    }
}
