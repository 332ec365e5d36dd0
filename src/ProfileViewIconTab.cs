/*
 * Loads an image from a path into this object's RawImage. Init stores the path and starts a
 * UnityWWW request. OnGetRes assigns the texture unless the request failed or returned an 8x8
 * texture, and logs in those cases instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileViewIconTab : MonoBehaviour
{
	string path = string.Empty;
	void Start()
	{

	}

	internal void Init(string _path)
	{
		path = _path;
		LoadImgTexture();
	}

	private void LoadImgTexture()
	{

		if (!string.IsNullOrEmpty(path))
		{
			UnityWWW _www = new UnityWWW(path, this.OnGetRes);
			_www.Start();
			_www = null;
		}
		else
		{
			Debug.LogError(path + "imgLink in null or empty");
		}
	}

	private void OnGetRes(ResponseInfo rInfo)
	{
		Debug.Log("LoadImgTexture:OnGetRes");
		if (rInfo.www != null && rInfo.www.error == null)
		{
			Texture2D texture = rInfo.www.texture;
			if (texture.width == 8 && texture.height == 8)
			{
				Debug.LogError("Image formate unknown");
			}
			else
			{
				this.GetComponent<RawImage>().texture = texture;
			}
		}
		else
		{
			Debug.LogError("ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr);
		}

		// The response is disposed on every path once it has been handled.
		rInfo.Dispose();
		rInfo = null;
	}
}
