/*
 * Fixtures and the points tally go through DashBoardWSHandler.Post with delegates of their own,
 * while tournament stats use the handler's typed request. Fixture rows are built in the
 * dashboard's scroll list and remembered so the next fetch can remove them, and each match also
 * feeds FixturesManager's filter tabs. The tally fills DataManager and then runs the caller's
 * callback; the stats write straight into the panel's text lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fetches the fixtures, the points tally and the tournament stats for the dashboard's panels
/// through the dashboard's service handler, which shows a failure and leaves the panel as it was.
/// </summary>
public class GetCricketAPI : MonoBehaviour
{
    public DashboardUIController dashboardUIController;
    public UIListItem fixturePrefab;
    public ShowTournamentStats tournamentStats;
    public FixturesManager fixturesManager;

    /// <summary>
    /// Rows made by the last ShowFixtures, destroyed at the start of the next one.
    /// </summary>
    List<GameObject> fixtureRows = new List<GameObject>();

    /// <summary>
    /// One row per match, replacing the rows of the last fetch.
    /// </summary>
    internal void GetMatchFixtures()
    {
        DashBoardWSHandler.Instance.Post("getMatchFixtures", delegate (IDictionary root)
        {
            IList matches = (IList)root["data"];
            // Drawing waits until Post has disposed the response; only the decoded list is carried
            // over.
            return () => ShowFixtures(matches);
        });
    }

    void ShowFixtures(IList matches)
    {
        foreach (GameObject row in fixtureRows)
            Destroy(row);
        fixtureRows.Clear();
        // Filter tabs are not cleared between fetches; FixturesManager skips names it already has,
        // so a refetch adds tabs only for new teams or venues.
        for (int i = 0; i < matches.Count; i++)
        {
            MatchEntity match = ConverterScript.ParseMatchData(ConverterScript.DictListToDict(matches, i));
            SCTabHandler scTab = dashboardUIController.fixturesScrollList.CreateItem(fixturePrefab.gameObject).GetComponent<SCTabHandler>();
            scTab.dateT.Text = match.start_timestamp;
            scTab.placeT.Text = match.venue.name + ", " + match.venue.location;
            scTab.resultT.Text = match.status;
            // Only the first two entries of ScoreTeamList are drawn, one per side of the row.
            SetTeam(match, match.ScoreTeamList[0], scTab.scoreT1, scTab.teamIcon1);
            SetTeam(match, match.ScoreTeamList[1], scTab.scoreT2, scTab.teamIcon2);
            fixtureRows.Add(scTab.gameObject);
            fixturesManager.AddFilters(match);
        }
    }

    void SetTeam(MatchEntity match, ScoreTeamEntity team, SpriteText scoreT, SpriteRenderer teamIcon)
    {
        scoreT.Text = team.short_name;
        // Every innings batted by this team is appended; for a team named ABC with one innings of
        // 150/6 in 20 overs the text reads "ABC  150/6 (20)", and a second innings adds another
        // group.
        foreach (ScorecardEntity innings in match.ScorecardList)
        {
            if (innings.bat_team_id == team.id)
                scoreT.Text += "  " + innings.score + "/" + innings.wickets + " (" + innings.overs + ")";
        }
        // GetImg returns null when no sprite carries the team's short name, which leaves the icon
        // empty.
        teamIcon.sprite = ImageContainer.instance.GetImg(team.short_name);
    }

    internal void GetPointsTally(CallBack callBack)
    {
        DashBoardWSHandler.Instance.Post("getPointsTally", delegate (IDictionary root)
        {
            IList teams = (IList)root["data"];
            DataManager.instance.ClearPointTallyList();
            // The list was cleared just above, so the tally holds only this reply's teams, in
            // server order.
            for (int i = 0; i < teams.Count; i++)
            {
                IDictionary team = ConverterScript.DictListToDict(teams, i);
                PointsTallyEntity ptEntity = new PointsTallyEntity();
                ptEntity.id = ConverterScript.DictToStrValue(team, "team_id");
                ptEntity.teamName = ConverterScript.DictToStrValue(team, "team_name");
                ptEntity.MatchCount = ConverterScript.DictToStrValue(team, "matches");
                ptEntity.winCount = ConverterScript.DictToStrValue(team, "won");
                ptEntity.lossCount = ConverterScript.DictToStrValue(team, "lost");
                ptEntity.netRR = ConverterScript.DictToStrValue(team, "net_rr");
                ptEntity.pts = ConverterScript.DictToStrValue(team, "points");
                DataManager.instance.AddItemIntoPointTallyList(ptEntity);
            }
            return callBack;
        });
    }

    internal void GetTournamentStats()
    {
        // ShowTournamentStats runs only on a status "1" reply; on failure the labels keep their
        // old text.
        DashBoardWSHandler.Instance.GetTournamentsStats(ShowTournamentStats);
    }

    void ShowTournamentStats(Tournamentstats stats)
    {
        tournamentStats.most6.text = stats.maxSixes.name + "  " + stats.maxSixes.count;
        tournamentStats.most4.text = stats.maxFours.name + "  " + stats.maxFours.count;
        SetCapLines(stats.mostRunsList, tournamentStats.orangeCap1, tournamentStats.orangeCap2, tournamentStats.orangeCap3, tournamentStats.orangeCap4, tournamentStats.orangeCap5);
        SetCapLines(stats.mostWicketsList, tournamentStats.purpleCap1, tournamentStats.purpleCap2, tournamentStats.purpleCap3, tournamentStats.purpleCap4, tournamentStats.purpleCap5);
    }

    void SetCapLines(List<PlayerStats> pStatsList, params Text[] lines)
    {
        // The loop stops at the shorter of the two: with three players and five lines, lines four
        // and five keep their previous text.
        for (int i = 0; i < pStatsList.Count && i < lines.Length; i++)
            lines[i].text = pStatsList[i].name + " (" + pStatsList[i].teamName + ")  " + pStatsList[i].count;
    }
}
