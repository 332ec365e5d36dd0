/*
 * Fills one score card row from a MatchEntity: status, start timestamp and venue location. The
 * first two ScorecardEntity entries become team one and team two, each with score, overs, wickets
 * and a flag chosen by batting team id. A missing entry logs an error and leaves that team's texts
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreCardHandler : MonoBehaviour {
    public UnityEngine.UI.Text result;
    public UnityEngine.UI.Text date;
    public UnityEngine.UI.Text place;

    public UnityEngine.UI.Text team1Score;
    public UnityEngine.UI.Text team1overs;
    public UnityEngine.UI.Text team1wickets;

    public UnityEngine.UI.Text team2Score;
    public UnityEngine.UI.Text team2overs;
    public UnityEngine.UI.Text team2wickets;

    public UnityEngine.UI.Image team1icon;
    public UnityEngine.UI.Image team2icon;



    internal void SetScore(MatchEntity match)
    {
        result.text = match.status;
        // The timestamp string is shown exactly as received, with no formatting.
        date.text = match.start_timestamp;
        place.text = match.venue.location;

        SetScoreTeamOne(match.ScorecardList);
        SetScoreTeamTwo(match.ScorecardList);
    }

    private void SetScoreTeamOne(List<ScorecardEntity> scoreCardList)
    {
        // When the list is empty, this method logs an error, and so does SetScoreTeamTwo, which
        // needs two entries.
        if (scoreCardList.Count > 0)
        {
            ScorecardEntity scoreCard = scoreCardList[0];
            team1Score.text = scoreCard.score;
            team1overs.text = scoreCard.overs;
            team1wickets.text = scoreCard.wickets;
            team1icon.sprite = GetFlagSprite(scoreCard.bat_team_id);
        }
        else
        {
            Debug.LogError("Score Card List Empty");
        }
    }

    private void SetScoreTeamTwo(List<ScorecardEntity> scoreCardList)
    {
        // With a single entry, team one is filled and this branch logs an error for team two.
        if (scoreCardList.Count > 1)
        {
            ScorecardEntity scoreCard = scoreCardList[1];
            team2Score.text = scoreCard.score;
            team2overs.text = scoreCard.overs;
            team2wickets.text = scoreCard.wickets;
            // An unknown id assigns a null sprite here; PTTabHandler hides the image in that case
            // instead.
            team2icon.sprite = GetFlagSprite(scoreCard.bat_team_id);
        }
        else
        {
            Debug.LogError("Score Card List Empty");
        }
    }

    /// <summary>
    /// Same id-to-slot table as PTTabHandler.GetFlagSprite; keep the two in step.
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
