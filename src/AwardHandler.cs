/*
 * Shows the leaders in sixes and fours by copying each player's name and count into a pair of text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardHandler : MonoBehaviour
{
    public Text pNameMostSixes;
    public Text pCountMostSixes;

    public Text pNameMostFours;
    public Text pCountMostFours;

    public void SetValue (PlayerStats mostSixes, PlayerStats mostFours)
    {
        // Each award is filled separately; a null argument leaves that pair showing its previous
        // text.
        if(mostSixes != null)
        {
            pNameMostSixes.text = mostSixes.name;
            pCountMostSixes.text = mostSixes.count;
        }
        if(mostFours != null)
        {
            pNameMostFours.text = mostFours.name;
            pCountMostFours.text = mostFours.count;
        }
    }
}
