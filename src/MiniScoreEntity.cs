/*
 * Match summary for the mini score view that cannot be changed after construction. The constructor
 * copies seventeen strings into private fields, and each is exposed through a read-only property.
 * The parameters arrive in this order: match id, series name, description, type, dayNight, match
 * status, toss status, vName, vLocation, the two team names, the two short names, then the batting
 * and bowling teams, each with its score. Nothing validates the values, so nulls and empty strings
 * pass through unchanged.
 */
using UnityEngine;
using System;

public class MiniScoreEntity
{
    private string matchId;
    private string seriesName;
    private string matchDesc;
    private string type;
    private string dayNight;
    private string matchStatus;
    private string tossStatus;
    private string vName;
    private string vLocation;
    /// <summary>
    /// The short-name pair is separate from the full-name pair and follows it in the constructor.
    /// </summary>
    private string teamAName;
    private string teamBName;
    private string teamASName;
    private string teamBSName;
    private string battingTeamName;
    /// <summary>
    /// Scores are kept as the text supplied, not as parsed numbers.
    /// </summary>
    private string battingTeamScore;
    private string bowlingTeamName;
    private string bowlingTeamScore;

    /// <summary>
    /// Every argument is a string, and same-typed neighbours such as _teamAName and _teamBName sit
    /// side by side. Swapped arguments therefore compile and are stored as given.
    /// </summary>
    public MiniScoreEntity(string _matchId, string _seriesName, string _matchDesc, string _type, string _dayNight, string _matchStatus, string _tossStatus, string _vName, string _vLocation, string _teamAName, string _teamBName, string _teamASName, string _teamBSName, string _battingTeamName, string _battingTeamScore, string _bowlingTeamName, string _bowlingTeamScore)
    {
        matchId = _matchId;
        seriesName = _seriesName;
        matchDesc = _matchDesc;
        type = _type;
        dayNight = _dayNight;
        matchStatus = _matchStatus;
        tossStatus = _tossStatus;
        vName = _vName;
        vLocation = _vLocation;
        teamAName = _teamAName;
        teamBName = _teamBName;
        teamASName = _teamASName;
        teamBSName = _teamBSName;
        battingTeamName = _battingTeamName;
        battingTeamScore = _battingTeamScore;
        bowlingTeamName = _bowlingTeamName;
        bowlingTeamScore = _bowlingTeamScore;
    }

    /// <summary>
    /// The properties are listed in a different order from the constructor parameters, so match
    /// them by name when editing.
    /// </summary>
    public string BattingTeamName
    {
        get
        {
            return battingTeamName;
        }
    }

    public string BattingTeamScore
    {
        get
        {
            return battingTeamScore;
        }
    }

    public string BowlingTeamName
    {
        get
        {
            return bowlingTeamName;
        }
    }

    public string BowlingTeamScore
    {
        get
        {
            return bowlingTeamScore;
        }
    }

    public string VName
    {
        get
        {
            return vName;
        }
    }

    public string VLocation
    {
        get
        {
            return vLocation;
        }
    }

    public string TeamAName
    {
        get
        {
            return teamAName;
        }
    }

    public string TeamBName
    {
        get
        {
            return teamBName;
        }
    }

    public string TeamASName
    {
        get
        {
            return teamASName;
        }
    }

    public string TeamBSName
    {
        get
        {
            return teamBSName;
        }
    }

    public string MatchId
    {
        get
        {
            return matchId;
        }
    }

    public string SeriesName
    {
        get
        {
            return seriesName;
        }
    }

    public string MatchDesc
    {
        get
        {
            return matchDesc;
        }
    }

    public string Type
    {
        get
        {
            return type;
        }
    }

    public string DayNight
    {
        get
        {
            return dayNight;
        }
    }

    public string MatchStatus
    {
        get
        {
            return matchStatus;
        }
    }

    public string TossStatus
    {
        get
        {
            return tossStatus;
        }
    }

}
