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
        // teamName must be set before Start runs, because the logo is assigned only once here.
        teamLogo.texture = GetTeamImage(teamName);
    }

    Texture GetTeamImage(string teamName)
    {
        Texture t = null;

        // The teams array must be ordered to match these keys; unmatched or null names leave the
        // logo null.
        switch (teamName)
        {
            case "srh":
                t = teams[0];
                break;
            case "rcb":
                t = teams[1];
                break;
            case "rps":
                t = teams[2];
                break;
            case "mi":
                t = teams[3];
                break;
            case "gl":
                t = teams[4];
                break;
            case "kkr":
                t = teams[5];
                break;
            case "kxip":
                t = teams[6];
                break;
            case "dd":
                t = teams[7];
                break;
        }
        return t;
    }
}
