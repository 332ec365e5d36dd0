/*
 * One team's table row. Every value, counts included, is stored as a string.
 */
using UnityEngine;

public class PointsTallyEntity
{
    public string id;
    public string teamName;
    public string MatchCount;
    public string winCount;
    public string lossCount;
    public string netRR;
    public string pts;
}
