/*
 * Ranking row built only from strings. The five-argument constructor leaves correctAnswer and
 * performanceMsg null, and the seven-argument one fills them as well. weekStatus is a single
 * static string shared by every row, not per-row data.
 */
using UnityEngine;

public class TrivaRankingEntity
{
    /// <summary>
    /// It is static and writable from anywhere, so setting it through any row changes what all rows
    /// see.
    /// </summary>
    public static string weekStatus = string.Empty;


    #region Circket Attack
    /// <summary>
    /// Points and ranking are kept as the given strings. Sorting by them is text ordering unless
    /// they are parsed first.
    /// </summary>
    public TrivaRankingEntity(string userId, string points, string submitedDate, string userName, string ranking)
    {
        this.userId = userId;
        this.points = points;
        this.submitedDate = submitedDate;
        this.userName = userName;
        this.ranking = ranking;
    }
    public TrivaRankingEntity(string userId, string points, string submitedDate, string userName, string ranking, string correctAnswer, string performanceMsg)
    {
        this.userId = userId;
        this.points = points;
        this.submitedDate = submitedDate;
        this.userName = userName;
        this.ranking = ranking;
        this.correctAnswer = correctAnswer;
        this.performanceMsg = performanceMsg;
    }
    #endregion




    private string userId;
    private string points;
    private string submitedDate;
    private string userName;
    private string ranking;

    private string correctAnswer;
    private string performanceMsg;


    public string UserId
    {
        get
        {
            return userId;
        }
    }

    public string Points
    {
        get
        {
            return points;
        }
    }

    public string SubmitedDate
    {
        get
        {
            return submitedDate;
        }
    }

    public string UserName
    {
        get
        {
            return userName;
        }
    }

    public string Ranking
    {
        get
        {
            return ranking;
        }
    }
    public string CorrectAnswer
    {
        get
        {
            return correctAnswer;
        }
    }
    public string PerformanceMsg
    {
        get { return performanceMsg; }
    }
}
