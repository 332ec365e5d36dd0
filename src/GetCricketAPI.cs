using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fetches the fixtures, the points tally and the tournament stats for the dashboard's panels.
/// A failed request shows the popup and leaves the panel as it was.
/// </summary>
public class GetCricketAPI : MonoBehaviour
{
    public DashboardUIController dashboardUIController;
    public UIListItem fixturePrefab;
    public ShowTournamentStats tournamentStats;
    public FixturesManager fixturesManager;

    List<GameObject> fixtureRows = new List<GameObject>();
    CallBack pointsTallyCallBack;

    internal void GetMatchFixtures()
    {
        Post("getMatchFixtures", OnGetMatchFixtures);
    }

    internal void GetPointsTally(CallBack callBack)
    {
        pointsTallyCallBack = callBack;
        Post("getPointsTally", OnGetPointsTally);
    }

    internal void GetTournamentStats()
    {
        Post("getTournamentStats", OnGetTournamentStats);
    }

    void Post(string method, CallBackOnRes callBackOnRes)
    {
        WWWForm _wwwForm = new WWWForm();
        _wwwForm.AddField("app_version", Constants.APP_VERSION);
        _wwwForm.AddField("user_access_token", LoginManager.instance.userAccessToken);
        _wwwForm.AddField("method", method);
        UnityWWW unityWWW = new UnityWWW(Constants.SERVICE_URL, _wwwForm, callBackOnRes);
        unityWWW.Start();
        unityWWW = null;
    }

    /// <summary>
    /// The reply's "data" when its status is "1"; otherwise null after showing the popup.
    /// </summary>
    object GetData(ResponseInfo rInfo)
    {
        object data = null;
        string error = Constants.INTERNET_ISSUES_MSG;
        if (rInfo.www != null && rInfo.www.error == null)
        {
            IDictionary root = MiniJSON.JsonDecode(rInfo.www.text) as IDictionary;
            if (root == null)
                error = Constants.PARSING_OR_FIREWALL_ERROR_MSG;
            else if (root["status"].ToString().Equals("1"))
                data = root["data"];
            else
                error = root["response_string"].ToString();
        }
        rInfo.Dispose();
        if (data == null)
            PopUpManager.instance.Show(string.Empty, error);
        return data;
    }

    /// <summary>
    /// One row per match, replacing the rows of the last fetch.
    /// </summary>
    void OnGetMatchFixtures(ResponseInfo rInfo)
    {
        IList matches = GetData(rInfo) as IList;
        if (matches == null)
            return;
        foreach (GameObject row in fixtureRows)
            Destroy(row);
        fixtureRows.Clear();
        for (int i = 0; i < matches.Count; i++)
        {
            MatchEntity match = ConverterScript.ParseMatchData(ConverterScript.DictListToDict(matches, i));
            SCTabHandler scTab = dashboardUIController.fixturesScrollList.CreateItem(fixturePrefab.gameObject).GetComponent<SCTabHandler>();
            scTab.dateT.Text = match.start_timestamp;
            scTab.placeT.Text = match.venue.name + ", " + match.venue.location;
            scTab.resultT.Text = match.status;
            SetTeam(match, match.ScoreTeamList[0], scTab.scoreT1, scTab.teamIcon1);
            SetTeam(match, match.ScoreTeamList[1], scTab.scoreT2, scTab.teamIcon2);
            fixtureRows.Add(scTab.gameObject);
            fixturesManager.AddFilters(match);
        }
    }

    void SetTeam(MatchEntity match, ScoreTeamEntity team, SpriteText scoreT, SpriteRenderer teamIcon)
    {
        scoreT.Text = team.short_name;
        foreach (ScorecardEntity innings in match.ScorecardList)
        {
            if (innings.bat_team_id == team.id)
                scoreT.Text += "  " + innings.score + "/" + innings.wickets + " (" + innings.overs + ")";
        }
        teamIcon.sprite = ImageContainer.instance.GetImg(team.short_name);
    }

    void OnGetPointsTally(ResponseInfo rInfo)
    {
        IList teams = GetData(rInfo) as IList;
        if (teams == null)
            return;
        DataManager.instance.ClearPointTallyList();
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
        if (pointsTallyCallBack != null)
            pointsTallyCallBack();
    }

    void OnGetTournamentStats(ResponseInfo rInfo)
    {
        IDictionary data = GetData(rInfo) as IDictionary;
        if (data == null)
            return;
        Tournamentstats stats = ConverterScript.ParseTournamentstats(data);
        tournamentStats.most6.text = stats.maxSixes.name + "  " + stats.maxSixes.count;
        tournamentStats.most4.text = stats.maxFours.name + "  " + stats.maxFours.count;
        SetCapLines(stats.mostRunsList, tournamentStats.orangeCap1, tournamentStats.orangeCap2, tournamentStats.orangeCap3, tournamentStats.orangeCap4, tournamentStats.orangeCap5);
        SetCapLines(stats.mostWicketsList, tournamentStats.purpleCap1, tournamentStats.purpleCap2, tournamentStats.purpleCap3, tournamentStats.purpleCap4, tournamentStats.purpleCap5);
    }

    void SetCapLines(List<PlayerStats> pStatsList, params Text[] lines)
    {
        for (int i = 0; i < pStatsList.Count && i < lines.Length; i++)
            lines[i].text = pStatsList[i].name + " (" + pStatsList[i].teamName + ")  " + pStatsList[i].count;
    }
}
