/*
 * Fills one points-tally row from a PointsTallyEntity: match count, wins, losses, net run rate and
 * points. It also shows a team flag from IconLoader's pTFlags, chosen by team id and scaled by
 * 3.5.
 */
using UnityEngine;

public class PTTabHandler : MonoBehaviour {
    public UnityEngine.UI.Text matches;
    public UnityEngine.UI.Text won;
    public UnityEngine.UI.Text lost;
    public UnityEngine.UI.Text netRR;
    public UnityEngine.UI.Text pts;
    public UnityEngine.UI.Image img;

    internal void SetUI(PointsTallyEntity _ptEntity)
    {
        // The entity fields are assigned directly to text, so each must already be a display
        // string.
        matches.text = _ptEntity.MatchCount;
        won.text = _ptEntity.winCount;
        lost.text = _ptEntity.lossCount;
        netRR.text = _ptEntity.netRR;
        pts.text = _ptEntity.pts;

        Sprite flag = GetFlagSprite(_ptEntity.id);
        // A team id not listed in GetFlagSprite hides the flag instead of showing an empty image.
        if (flag == null)
        {
            img.gameObject.SetActive(false);
        }
        else
        {
            img.gameObject.SetActive(true);
            img.sprite = flag;
            // The scale is reset to 3.5 on every call, regardless of the prefab's own scale.
            img.transform.localScale = Vector3.one * 3.5f;
        }
    }

    /// <summary>
    /// Maps eight team id strings to fixed pTFlags slots 0 to 7, so the array needs at least eight
    /// sprites in that order. ScoreCardHandler holds an identical table, and both must be changed
    /// together.
    /// </summary>
    private Sprite GetFlagSprite(string _id)
    {
        switch (_id)
        {
            case "346":
                return IconLoader.instance.pTFlags[0];
            case "345":
                return IconLoader.instance.pTFlags[1];
            case "255":
                return IconLoader.instance.pTFlags[2];
            case "65":
                return IconLoader.instance.pTFlags[3];
            case "63":
                return IconLoader.instance.pTFlags[4];
            case "62":
                return IconLoader.instance.pTFlags[5];
            case "61":
                return IconLoader.instance.pTFlags[6];
            case "59":
                return IconLoader.instance.pTFlags[7];
            default:
                return null;
        }
    }
}
