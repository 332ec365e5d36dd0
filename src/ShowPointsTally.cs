/*
 * Shows one team's logo in a points-table row by mapping the short team code in teamName to an
 * entry of the teams texture array, once when the object starts; the Text fields for matches,
 * wins, losses, net run rate and points are held here but not set.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShowPointsTally : MonoBehaviour
{
    public Texture[] teams;
    public RawImage teamLogo;
    public Text matches;
    public Text won;
    public Text lost;
    public Text netRR;
    public Text points;

    [HideInInspector]
    public string teamName;

    private void Start()
    {
        // teamName is hidden from the Inspector, so code must assign it before Start runs; later
        // changes don't update the logo.
        teamLogo.texture = GetTeamImage(teamName);
    }

    Texture GetTeamImage(string teamName)
    {
        Texture logo = null;

        // Codes must match exactly and in lowercase; any other value, including null, returns
        // null, which is then assigned to the RawImage.
        switch (teamName)
        {
            // The array must hold the eight textures in this order; for example "kkr" reads
            // teams[5], which throws if fewer than six are assigned.
            case "srh":
                logo = teams[0];
                break;
            case "rcb":
                logo = teams[1];
                break;
            case "rps":
                logo = teams[2];
                break;
            case "mi":
                logo = teams[3];
                break;
            case "gl":
                logo = teams[4];
                break;
            case "kkr":
                logo = teams[5];
                break;
            case "kxip":
                logo = teams[6];
                break;
            case "dd":
                logo = teams[7];
                break;
        }
        return logo;
    }
}
