/*
 * Asks the assigned GetCricketAPI for tournament statistics once, when the object starts; it holds
 * Text fields for most sixes, most fours and five orange-cap and five purple-cap entries but sets
 * none itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowTournamentStats : MonoBehaviour
{
    public GetCricketAPI getAPI;
    public Text most6;
    public Text most4;

    public Text orangeCap1;
    public Text orangeCap2;
    public Text orangeCap3;
    public Text orangeCap4;
    public Text orangeCap5;

    public Text purpleCap1;
    public Text purpleCap2;
    public Text purpleCap3;
    public Text purpleCap4;
    public Text purpleCap5;

    private void Start()
    {
        getAPI.GetTournamentStats();
    }
}
