/*
 * Writes one player's batting and bowling figures into two fixed arrays of six Text fields each,
 * in the order the slots are assigned below. Both arrays need at least six entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardController : MonoBehaviour {

    public Text[] BatStats;
    public Text[] BallStats;
    
    internal void SetBattingStats(PlayerDetailStatsEntity _pDetailsStats)
    {
        BatStats[0].text = _pDetailsStats.battingMatchCount.ToString();
        BatStats[1].text = _pDetailsStats.totalRuns.ToString();
        BatStats[2].text = _pDetailsStats.highestScore.ToString();
        BatStats[3].text = _pDetailsStats.battingAvg.ToString();
        BatStats[4].text = _pDetailsStats.battingStrikeRate.ToString();
        BatStats[5].text = _pDetailsStats.fifties.ToString();
    }

    internal void SetBowlingStats(PlayerDetailStatsEntity _pDetailsStats)
    {
        BallStats[0].text = _pDetailsStats.bowlingMatchCount.ToString();
        BallStats[1].text = _pDetailsStats.totalWickets.ToString();
        BallStats[2].text = _pDetailsStats.bestBowlingFigure.ToString();
        BallStats[3].text = _pDetailsStats.bowlingEconomy.ToString();
        // Balls become whole overs by integer division: 27 balls shows 4, and the 3 leftover balls
        // are dropped.
        BallStats[4].text = (_pDetailsStats.balls / 6).ToString();
        BallStats[5].text = _pDetailsStats.fourWicketHalls.ToString();
    }
}
