/*
 * Drives one player row in the wish list, showing the player's name, role, photo and wish count,
 * plus a heart button that sends one wish for that player. SetPlayerEntity fills the row and must
 * run before the image or the count can show; counts come from WishHitDataFetch.Instance. The
 * heart click sets IsClicked before the request so repeat clicks do nothing. The reply callback
 * then either locks the heart on and refreshes the count, or clears IsClicked so the user can
 * retry. Tapping the row fetches detailed stats and opens the profile panel.
 */
using UnityEngine;

public class WishListSelectedPlayerHandler : MonoBehaviour {
    public SpriteText nameT;
    public SpriteText playerType;
    public SpriteText WishText;
    public GameObject HrtOn;
    public GameObject HrtOff;
    public GameObject profileImg;
    bool isLoadingImg;
    PlayerUIController playerUIController;
    internal PlayerEntity playerInfo;
    Material profileImgMat;
    int _index;
    /// <summary>
    /// True once a wish is sent, or once WishTeamTabHandler marks the row; it decides which heart
    /// is shown.
    /// </summary>
    internal bool IsClicked;

    void Start() {
    }

    public PlayerEntity PlayerInfo {
        get { return this.playerInfo; }
    }

    /// <summary>
    /// Reapplies the heart state on each enable, since IsClicked can change while the row is
    /// hidden.
    /// </summary>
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

    public void SetPlayerEntity(PlayerEntity pInfo, PlayerUIController _playerUIController, int index) {
        this.playerInfo = pInfo;
        this.playerUIController = _playerUIController;
        this._index = index;
        // Reading .material gives this renderer its own material instance, so setting the photo
        // changes only this row.
        this.profileImgMat = profileImg.GetComponent<MeshRenderer>().material;
        this.nameT.Text = playerInfo.PlayerName;
        this.playerType.Text = playerInfo.PlayerRoleDetail;
        this.LoadPlayerImage();
    }

    private void LoadPlayerImage() {
        isLoadingImg = true;
        // Uses the cached texture when it is present; otherwise OnGetImage runs when loading ends.
        if (!this.playerInfo.IsImgLoaded) {
            this.playerInfo.LoadImgTexture(new CallBack(this.OnGetImage));
        } else {
            profileImgMat.mainTexture = this.playerInfo.ImgTexture;
        }
    }

    private void OnGetImage() {
        if (this.playerInfo.IsImgLoaded) {
            profileImgMat.mainTexture = this.playerInfo.ImgTexture;
        } else {
            Debug.Log("Image Can't be loaded");
        }
        isLoadingImg = false;
    }

    internal void SetWishCounterText() {
        // OnEnable can run before SetPlayerEntity, while playerInfo is still null.
        if (WishHitDataFetch.Instance == null || this.playerInfo == null) {
            this.WishText.Text = "0 Wish";
            return;
        }
        string wishWord = "Wish";
        // Only counts above 1 take the plural: "0 Wish", "1 Wish", "3 Wishes".
        if (int.Parse(WishHitDataFetch.Instance.getPlayerWishCounts(playerInfo.PlayerId)) > 1) {
            wishWord = "Wishes";
        }
        this.WishText.Text = WishHitDataFetch.Instance.getPlayerWishCounts(playerInfo.PlayerId) + " " + wishWord;
        if (IsClicked) {
            HrtOn.SetActive(true);
            HrtOff.SetActive(false);
            // Disabling the off-heart's collider stops it from taking clicks once a wish is
            // recorded.
            HrtOff.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void HrtBtn_Click() {
        if (!IsClicked) {
            IsClicked = true;
            WishHitDataFetch.Instance.PutPlayerWishHit(this.playerInfo.PlayerId, new OnServiceCallBack(OnGetDetailServiceCallBack));
        }
    }

    /// <summary>
    /// On success the string holds the new count from putPlayerHit, not an error text.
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
        HrtOff.GetComponent<BoxCollider>().enabled = false;
        IsClicked = true;
        this.GetComponent<UIListItem>().whenToInvoke = POINTER_INFO.INPUT_EVENT.NO_CHANGE;
        this.SetWishCounterText();
    }

    public void PlayerBtn_Click() {
        // Rows at index 13 and beyond show an interstitial ad before the profile opens.
        if (_index > 12) {
            Debug.LogWarning("Show Ads");
            AdMobController.instance.ShowInterstatialAds();
        }
        this.playerUIController.SetDefaultPlyProfileValues();
        GetPlayerDetailedStats.Instance.GetDetailedStats(playerInfo.PlayerId, new OnServiceCallBack(OnGetPlayerDetailServiceCallBack));
    }

    public void OnGetPlayerDetailServiceCallBack(bool isSuccessful, string error) {
        if (isSuccessful) {
            // IsClicked is passed so the profile panel can show whether this player has already
            // been wished.
            this.playerUIController.ShowPlayerDetailProfilePanel(this.PlayerInfo, IsClicked);
        } else {
            PopUpManager.instance.Show(string.Empty, "Slow or No Internet Connection.");
            Debug.LogError("GetDetailService fail");
            Debug.LogError("error :" + error);
        }
    }
}
