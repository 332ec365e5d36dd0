/*
 * Holds one player's profile and loads the player's picture from imgLink over the network. Either
 * constructor copies the fields and starts a load at once when isLoadImg is set. The public
 * LoadImgTexture overload adds a callback and starts another load. OnGetRes stores the texture or
 * flags an error, fires the callback, and then schedules a static step that runs one queued
 * callback a frame later. All instances share the static queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class PlayerEntity
{
    private string playerName;
    private string playerId;
    private string playerRoleDetail;
    private string nationality;
    private string age;
    private string playerSR;
    private string playerECO;
    private Enums.ORIGIN_TYPE originType;
    private Enums.ROLE_TYPE roleType;
    private string imgLink;
    private Texture2D imgTexture;
    private bool isImgLoaded = false;

    /// <summary>
    /// Neither this flag nor isImgLoaded is ever reset. A failed load followed by a successful one
    /// leaves both reading true.
    /// </summary>
    private bool isImgLoadError = false;

    public string new_cover_image;

    public bool IsImgLoadError
    {
        get
        {
            return isImgLoadError;
        }
    }

    public string PlayerName
    {
        get
        {
            return playerName;
        }
    }

    public string PlayerId
    {
        get
        {
            return playerId;
        }
    }

    public string PlayerRoleDetail
    {
        get
        {
            return playerRoleDetail;
        }
    }

    public string Nationality
    {
        get
        {
            return nationality;
        }
    }

    public string Age
    {
        get
        {
            return age;
        }
    }

    public string PlayerSR
    {
        get
        {
            return playerSR;
        }
    }

    public string PlayerECO
    {
        get
        {
            return playerECO;
        }
    }

    public Enums.ORIGIN_TYPE OriginType
    {
        get
        {
            return originType;
        }
    }
    public Enums.ROLE_TYPE RoleType
    {
        get
        {
            return roleType;
        }
    }

    public string ImgLink
    {
        get
        {
            return imgLink;
        }
    }
    public Texture2D ImgTexture
    {
        get
        {
            return imgTexture;
        }
    }
    public bool IsImgLoaded
    {
        get
        {
            return isImgLoaded;
        }
    }

    /// <summary>
    /// With isLoadImg true the request starts from the constructor. This overload sets no callback,
    /// so completion shows only through IsImgLoaded and IsImgLoadError.
    /// </summary>
    public PlayerEntity(string playerId, string playerName, string playerRoleDetail, string nationality, string age, string playerSR, string playerECO, Enums.ORIGIN_TYPE originType, Enums.ROLE_TYPE roleType, string imgLink, bool isLoadImg)
    {
        this.playerName = playerName;
        this.playerId = playerId;
        this.originType = originType;
        this.roleType = roleType;
        this.imgLink = imgLink;
        this.playerRoleDetail = playerRoleDetail;
        this.nationality = nationality;
        this.age = age;
        this.playerSR = playerSR;
        this.playerECO = playerECO;

        if (isLoadImg)
        {
            LoadImgTexture();
        }

    }

    /// <summary>
    /// Multicast delegate. Each call to LoadImgTexture(CallBack) adds to it and nothing removes
    /// entries, so every finished load invokes all callbacks added so far.
    /// </summary>
    CallBack callBack;
    /// <summary>
    /// callBack is set before the load starts. It fires when that load finishes, or immediately if
    /// imgLink is null or empty.
    /// </summary>
    public PlayerEntity(string playerId, string playerName, string playerRoleDetail, string nationality, string age, string playerSR, string playerECO, Enums.ORIGIN_TYPE originType, Enums.ROLE_TYPE roleType, string imgLink, bool isLoadImg, CallBack callBack)
    {
        this.playerName = playerName;
        this.playerId = playerId;
        this.originType = originType;
        this.roleType = roleType;
        this.imgLink = imgLink;
        this.playerRoleDetail = playerRoleDetail;
        this.nationality = nationality;
        this.age = age;
        this.playerSR = playerSR;
        this.playerECO = playerECO;
        this.callBack = callBack;
        if (isLoadImg)
        {
            LoadImgTexture();
        }

    }

    private static IDictionary imgTextureDict = new Dictionary<string, Texture2D>();

    /// <summary>
    /// _Next takes entries from the end, so queued callbacks run newest first.
    /// </summary>
    private static List<CallBack> quee = new List<CallBack>();
    private static bool isImgLoading = false;

    private void LoadImgTexture()
    {
        _LoadImgTexture();
    }

    public void LoadImgTexture(CallBack _callBack)
    {
        callBack += _callBack;
        _LoadImgTexture();
    }

    /// <summary>
    /// A null or empty link skips the request and fires the callback immediately without setting
    /// either status flag.
    /// </summary>
    public void _LoadImgTexture()
    {

        if (imgLink != null && !imgLink.Equals(string.Empty))
        {
            isImgLoading = true;
            UnityWWW unityWWW = new UnityWWW(imgLink, OnGetRes);
            unityWWW.Start();
            unityWWW = null;
        }
        else
        {
            Debug.LogError(playerName + "imgLink in null or empty");
            if (callBack != null)
            {
                callBack();
            }
        }
    }

    void OnGetRes(ResponseInfo rInfo)
    {
        Debug.Log("LoadImgTexture:OnGetRes");
        if (rInfo.www != null && rInfo.www.error == null)
        {

            Texture2D texture = rInfo.www.texture;
            // An 8x8 texture is logged as an unknown format and flagged as an error instead of
            // being stored. A genuine 8x8 image is rejected the same way.
            if (texture.width == 8 && texture.height == 8)
            {
                Debug.LogError("Image formate unknown");
                isImgLoadError = true;
            }
            else
            {
                imgTexture = texture;
                isImgLoaded = true;
            }

        }
        else
        {
            Debug.LogError("ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr);
            isImgLoadError = true;
        }
        // The callback fires on success and on failure alike. Check IsImgLoaded to tell them
        // apart.
        if (callBack != null)
        {
            callBack();
        }

        rInfo.Dispose();
        rInfo = null;
        isImgLoading = false;
        Next();
    }

    private static void Next()
    {
        CoroutineManager.instance.StartCoroutine(_Next());
    }

    private static IEnumerator _Next()
    {
        // Yielding null runs the coroutine on CoroutineManager's component a frame later. The
        // queued callback therefore never runs inside the response handler that scheduled it.
        yield return null;
        if (quee.Count > 0)
        {
            CallBack curr = quee[quee.Count - 1];
            quee.RemoveAt(quee.Count - 1);
            curr();
            curr = null;
        }
        else
        {
            Debug.Log("quee is empty");
        }
    }

    private static void AddInQuee(CallBack _callbck)
    {
        quee.Add(_callbck);
    }

}
