/*
 * Plain data holder for one player's profile: identity and biography strings, batting totals and
 * rates, then bowling totals. It has no methods, and whatever fills it sets the public fields
 * directly.
 */
using UnityEngine;

public class PlayerDetailStatsEntity {
public int playerId;
public string playerName;
	public string coverImgUrl;
	public string bornDate;
	public string battingStyle;
	public string bowlingStyle;
	public string nationality;
	public string birthPlace;
	public string biodata;
	public string gameMode;
	public string role;
	public int battingMatchCount;
	public int totalRuns;
	public int highestScore;
	public float battingAvg;
	public float battingStrikeRate;
	public int hundreds;
	public int fifties;

	public int bowlingMatchCount;
	public int totalWickets;
	/// <summary>
	/// Kept as text rather than a number, unlike the other bowling figures.
	/// </summary>
	public string bestBowlingFigure;
	public float bowlingEconomy;
	public int balls;
	public int fourWicketHalls;
	public int fiveWicketHalls;


}
