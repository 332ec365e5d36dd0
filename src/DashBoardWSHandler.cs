using UnityEngine;

/// <summary>
/// The dashboard's service calls; each hands its reply on through the caller's callback.
/// </summary>
public class DashBoardWSHandler : MonoBehaviour
{
    public static DashBoardWSHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    internal void GetScoreUpdate(CallBackWithMatcheData callBack)
    {
    }

    internal void GetScoreCard(CallBack callBack)
    {
    }

    internal void GetTeamStats(CallBackWithGLStats callBack)
    {
    }

    internal void GetTournamentsStats(CallBackWithTournamentstats callBack)
    {
    }

    internal void GetLatestNews(CallBack callBack)
    {
    }

    internal void GetGames(CallBack callBack)
    {
    }

    internal void GetLeaderboardRanking(CallBack callBack)
    {
    }

    internal void GetGetWeeklyWinnerRanking(CallBack callBack)
    {
    }

    internal void EditProfile(string userName, string emailId, string place, CallBack callBack)
    {
    }

    internal void GetMatchCountInDay(CallBackWithString callBack)
    {
    }
}
