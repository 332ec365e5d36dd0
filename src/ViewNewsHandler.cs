/*
 * Displays one news item: a headline shortened by ConverterScript.TruncateAfterSpace with a limit
 * of 15, and an image downloaded from the item's link onto the object's mesh material. SetValues
 * starts the download. OnGetRes applies the texture, or logs and sets an error flag on failure,
 * and then disposes the response. Tapping the item opens its link through Application.OpenURL.
 */
using UnityEngine;

public class ViewNewsHandler : MonoBehaviour {

	public SpriteText headlineTxt;
	public GameObject img;
	Material imgMat;

	ViewNewsEntity viewNewsObj;

	bool isImgLoading;
	bool isImgLoaded;
	bool isImgLoadError;
	Texture2D imgTexture;
	BoxCollider thisGo;

	
	void Start () 
	{
	}
	
	void OnEnable () 
	{
	}

	public void SetValues(ViewNewsEntity _viewNewsObj)
	{
		
		// imgMat is set before the download starts, so OnGetRes has a material to apply the
		// texture to.
		imgMat = img.GetComponent<MeshRenderer> ().material;
		viewNewsObj = _viewNewsObj;
		
		if(viewNewsObj != null)
		{
			headlineTxt.Text=ConverterScript.TruncateAfterSpace(viewNewsObj.headline, 15);
			LoadImgTexture(viewNewsObj.image_url);

		}
	}
	
	void LoadImgTexture(string imgLink)
	{
		// A null or empty link skips the download and only logs the headline.
		if (imgLink != null && !imgLink.Equals (string.Empty)) {
			
			isImgLoading = true;
			
			UnityWWW _ImgDownloaderUnityWWW = new UnityWWW (imgLink, new CallBackOnRes (OnGetRes));
			_ImgDownloaderUnityWWW.Start ();
			_ImgDownloaderUnityWWW = null;
		}

		else {
			Debug.LogError(viewNewsObj.headline+"imgLink in null or empty");
		}
	}

	void OnGetRes (ResponseInfo rInfo)
	{
		Debug.Log ("LoadImgTexture:OnGetRes");
		if (rInfo.www != null && rInfo.www.error == null)
		{
			Texture2D texture = rInfo.www.texture;
			if (texture.width == 8 && texture.height == 8) {
				Debug.LogError ("Image formate unknown");
			} 
			else 
			{
				imgTexture = texture;
				isImgLoaded = true;
				if(imgMat != null){
					imgMat.mainTexture = imgTexture;
				}
			}
		} else {
			Debug.LogError ("ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr);
			// The error flag is set only when the request itself fails, not when the image is an
			// 8x8 placeholder.
			isImgLoadError = true;
		}
		rInfo.Dispose ();
		rInfo = null;

		isImgLoading = false;
	}


	public void OnClickItemNews(){
		Debug.Log("OnMouseUpAsButton");
		Application.OpenURL(viewNewsObj.url);
	}
}
