/*
 * Writes a MatchEntity's scores into the home score panel. SetUISingle shows the one-scorecard
 * line and hides the two team lines, and SetUIDouble does the reverse. Both build the header from
 * the first two ScoreTeamList entries and the venue, and both show the match status. Each
 * scorecard's bat_team_id is turned into a short name through ConverterScript.GetTeamShortName.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateHomeScore : MonoBehaviour
{
    public Text teamStatusTxt;
    public Text scoreNotificationTxt;
    public Text teamATxt;
    public Text teamBTxt;
    public Text teamAOvers;
    public Text teamBOvers;
    public Text winTeamTxt;
    public Text winTeamOvers;

    internal void SetUISingle(MatchEntity mCEntity)
    {
        teamATxt.gameObject.SetActive(false);
        teamBTxt.gameObject.SetActive(false);
        winTeamTxt.gameObject.SetActive(true);
        // ScoreTeamList[0] and [1] are indexed directly, so a list with fewer than two teams
        // throws even when there is only one scorecard.
        teamStatusTxt.text = mCEntity.ScoreTeamList[0].short_name + " VS " + mCEntity.ScoreTeamList[1].short_name + ", " + mCEntity.venue.name + ", " + mCEntity.venue.location;
        scoreNotificationTxt.text = mCEntity.status;
        winTeamTxt.text = ConverterScript.GetTeamShortName(mCEntity.ScoreTeamList, mCEntity.ScorecardList[0].bat_team_id) + " " + mCEntity.ScorecardList[0].score;
        winTeamOvers.text = "(" + mCEntity.ScorecardList[0].overs + " Overs)";
    }

    internal void SetUIDouble(MatchEntity mCEntity)
    {
        teamATxt.gameObject.SetActive(true);
        teamBTxt.gameObject.SetActive(true);
        winTeamTxt.gameObject.SetActive(false);
        teamStatusTxt.text = mCEntity.ScoreTeamList[0].short_name + " VS " + mCEntity.ScoreTeamList[1].short_name + ", " + mCEntity.venue.name + ", " + mCEntity.venue.location;
        scoreNotificationTxt.text = mCEntity.status;
        teamATxt.text = ConverterScript.GetTeamShortName(mCEntity.ScoreTeamList, mCEntity.ScorecardList[0].bat_team_id) + " " + mCEntity.ScorecardList[0].score;
        // For example, overs "18.2" is shown as "(18.2 Overs)".
        teamAOvers.text = "(" + mCEntity.ScorecardList[0].overs + " Overs)";
        teamBTxt.text = ConverterScript.GetTeamShortName(mCEntity.ScoreTeamList, mCEntity.ScorecardList[1].bat_team_id) + " " + mCEntity.ScorecardList[1].score;
        teamBOvers.text = "(" + mCEntity.ScorecardList[1].overs + " Overs)";
    }
}
