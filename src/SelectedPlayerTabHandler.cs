/*
 * Fills one player card with name, age, flag and one stat that depends on the player's role, loads
 * the player's photo onto a mesh material, and opens the detailed profile when tapped.
 * SetPlayerEntity must be called before the tap handler, because it stores the player and the
 * PlayerUIController used later. A separate local wish feature keeps per-card data in PlayerPrefs
 * under the GameObject's name. The wish count is stored under the name itself, and a "true" flag
 * under the name followed by "2". OnEnable reads those keys and starts a looping heart shake, and
 * WishPlayer adds one wish to the card and one to a running total.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class SelectedPlayerTabHandler : MonoBehaviour {

	public SpriteText nameT;
	public SpriteText ageT;
	public SpriteText srT;
	public SpriteRenderer flagSprite;
	public GameObject profileImg;
	bool isLoadingImg = false;

	PlayerUIController playerUIController;
	PlayerEntity playerInfo;
	Material profileImgMat;
	public PlayerEntity PlayerInfo
	{ get { return playerInfo; } }

	public PlayerSelection playerSelection;
	public Image heartSprite;
	public Sprite redHeart;
	public Text wishes;
	private static Dictionary<string, int> hw;
		public void SetPlayerEntity(PlayerEntity pInfo, PlayerUIController _playerUIController)
	{
		playerInfo = pInfo;
		playerUIController = _playerUIController;

		// Renderer.material gives this renderer its own material instance, so setting the texture
		// changes only this card.
		profileImgMat = profileImg.GetComponent<MeshRenderer> ().material;

		nameT.Text=playerInfo.PlayerName;
		ageT.Text="Age  :  " + playerInfo.Age;
		flagSprite.sprite =IconLoader.instance.GetFlag(pInfo.Nationality);

		SetPlayerStats(playerInfo.PlayerRoleDetail);


		// LoadPlayerImage fetches the photo only when none is loaded yet and otherwise applies the
		// loaded one, so a loaded photo is not fetched twice.
		LoadPlayerImage ();
	}

	void SetPlayerStats(string statsType){
		// A role other than these four leaves srT unchanged.
		switch(statsType){
		case "Bowler":
			srT.Text="Econ  :  " + playerInfo.PlayerECO;
			break;
		case "Batsman":
			srT.Text="S/R  :  " + playerInfo.PlayerSR;
			break;
		case "Batting Allrounder":
			srT.Text="S/R  :  " + playerInfo.PlayerSR;
			break;
		case "Bowling Allrounder":
			srT.Text="Econ  :  " + playerInfo.PlayerECO;
			break;
		}
	}

	void LoadPlayerImage()
	{
		isLoadingImg = true;

		if(!playerInfo.IsImgLoaded)
		{
			playerInfo.LoadImgTexture (new CallBack (OnGetImage));
		}
		else
		{
			profileImgMat.mainTexture = playerInfo.ImgTexture;
		}
	}

	void OnGetImage()
	{
		if (playerInfo.IsImgLoaded) {
			profileImgMat.mainTexture = playerInfo.ImgTexture;
		} else {
			Debug.Log ("Image Can't be loaded");
		}
		isLoadingImg = false;
	}
	
	public void PlayerBtn_Click()
	{
		// Profile values are reset before the request is sent, and the panel is shown only when
		// the success callback runs.
		playerUIController.SetDefaultPlyProfileValues ();
		GetPlayerDetailedStats.Instance.GetDetailedStats (playerInfo.PlayerId, new OnServiceCallBack (OnGetDetailServiceCallBack));
	}

	public void OnGetDetailServiceCallBack (bool isSuccessful, string error ){
		if (isSuccessful) {
			playerUIController.ShowPlayerDetailProfilePanel (this.PlayerInfo, false);
		} 
		else {
			PopUpManager.instance.Show (string.Empty, "Slow or No Internet Connection.");
			Debug.LogError ("GetDetailService fail");
			Debug.LogError ("error :" + error);
		}
	}


	public void OnEnable()
	{
		wishes.text=PlayerPrefs.GetInt (gameObject.name).ToString ();
		// Shakes the heart by 7 around z with easeInElastic easing, looping every 3 seconds.
		iTween.ShakeRotation (heartSprite.gameObject, iTween.Hash("z", 7,"easeType", "easeInElastic", "loopType", "loop", "time", 3));
		// A missing key is not "true", so the heart keeps its current sprite.
		if (PlayerPrefs.GetString (gameObject.name+"2").Equals ("true")) {
			heartSprite.sprite=redHeart;
		}
	}

	public void ViewPlayerDetails(RawImage profilePic){
		playerSelection.SetPlayerDetails (gameObject.name, profilePic);
	}

	public void WishPlayer()
	{
		// The "2" key defaults to "false", so a card never wished takes this branch. Once the key
		// is "true", later calls do nothing, which allows one wish per card name.
		if (PlayerPrefs.GetString (gameObject.name+"2", "false").Equals ("false")) {
			PlayerPrefs.SetString (gameObject.name + "2", "true");
			// GetInt returns 0 for a missing key, so the first wish stores 1.
			PlayerPrefs.SetInt (gameObject.name, PlayerPrefs.GetInt(gameObject.name)+1);
			PlayerPrefs.SetInt ("totalWishes", PlayerPrefs.GetInt("totalWishes")+1);
			wishes.text=PlayerPrefs.GetInt (gameObject.name).ToString ();
			heartSprite.sprite = redHeart;
		}
	}

}
