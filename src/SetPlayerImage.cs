/*
 * Fills the player detail header. SetPlayer stores the stats and entity, shows the name split into
 * first and last parts and a style text chosen by role, then loads the cover image from the
 * entity's new_cover_image link. Failed, missing or undecodable images fall back to IconLoader's
 * placeholder cover, and ResetPlayerName puts that placeholder back directly.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;

public class SetPlayerImage : MonoBehaviour
{
	public RawImage pic;
	public Text playerFirstName, topBarPlayerName, headerPlayerName, playerLastName, playerSkillType;
	private PlayerEntity playerInfo;
	private PlayerDetailStatsEntity pDStats;

	internal void ResetPlayerName() {
        // Clears the first name, last name and style, then shows the placeholder cover sized to
        // its own pixel dimensions.
        playerFirstName.text = string.Empty;
        playerLastName.text = string.Empty;
        playerSkillType.text = string.Empty;
        Vector2 imgSize = new Vector2(IconLoader.instance.playerCoverIcon.width, IconLoader.instance.playerCoverIcon.height);
        Debug.LogError("Hit " + imgSize);
		pic.texture = IconLoader.instance.playerCoverIcon;
        
        this.pic.GetComponent<RectTransform>().sizeDelta = imgSize;
    }

    internal void SetPlayer(PlayerDetailStatsEntity _pDStats, PlayerEntity _pInfo)
    {
        pDStats = _pDStats;
        playerInfo = _pInfo;
        // A null or empty name leaves the name texts unchanged. Only the first two space-separated
        // parts are shown: "A B C" gives first "A" and last "B", while a single word clears both.
        if (!string.IsNullOrEmpty(_pDStats.playerName))
        {
            if (_pDStats.playerName.Contains(" "))
            {
                string[] nameParts = _pDStats.playerName.Split(' ');
                playerFirstName.text = nameParts[0];
                playerLastName.text = nameParts[1];
            }
            else
            {
                playerFirstName.text = string.Empty;
                playerLastName.text = string.Empty;
            }
        }
        // Batting roles, including wicket-keeper batsman and batting allrounder, show the batting
        // style, and bowling roles show the bowling style. Role strings are compared exactly, and
        // any other value clears the text.
        switch (_pDStats.role)
        {
            case "Batsman":
                playerSkillType.text = _pDStats.battingStyle;
                break;
            case "Bowler":
                playerSkillType.text = _pDStats.bowlingStyle;
                break;
            case "Batting Allrounder":
                playerSkillType.text = _pDStats.battingStyle;
                break;
            case "Bowling Allrounder":
                playerSkillType.text = _pDStats.bowlingStyle;
                break;
            case "WK-Batsman":
                playerSkillType.text = _pDStats.battingStyle;
                break;
            default:
                playerSkillType.text = string.Empty;
                break;
        }
        LoadImgTexture();
    }

    private void LoadImgTexture()
    {

        // Without a link the placeholder is shown at once and no request is made.
        if (!string.IsNullOrEmpty(playerInfo.new_cover_image))
        {
            UnityWWW _www = new UnityWWW(playerInfo.new_cover_image, this.OnGetRes);
            _www.Start();
            _www = null;
        }
        else
        {
            Debug.LogError(playerFirstName.text + "imgLink in null or empty");
            pic.texture = IconLoader.instance.playerCoverIcon;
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
                pic.texture = IconLoader.instance.playerCoverIcon;
            }
            else
            {
                // The image rect is resized to the texture's pixel size; the fallback paths change
                // the texture but keep the current size.
                Vector2 imgSize = new Vector2(texture.width, texture.height);
                Debug.LogError("Hit "+ imgSize);
                this.pic.texture = texture;
                this.pic.GetComponent<RectTransform>().sizeDelta = imgSize;
            }
        }
        else
        {
            Debug.LogError("ERROR CODE:" + rInfo.Error.ErrorCode + " ::ERROR MESSAGE:" + rInfo.Error.ErrorStr);
            pic.texture = IconLoader.instance.playerCoverIcon;
        }

        rInfo.Dispose();
        rInfo = null;
    }
}
