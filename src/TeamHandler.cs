/*
 * Fills team totals (runs, sixes, fours, fifties and hundreds) from a GLStats object. Nothing
 * changes when the stats are null.
 */
using UnityEngine;

public class TeamHandler : MonoBehaviour 
{
    public UnityEngine.UI.Text totalRuns;
    public UnityEngine.UI.Text sixer;
    public UnityEngine.UI.Text fours;
    public UnityEngine.UI.Text teamHigh;
    public UnityEngine.UI.Text fifties;
    public UnityEngine.UI.Text hundreds;
    public UnityEngine.UI.Text mostRun;
    public UnityEngine.UI.Text max6;
    public UnityEngine.UI.Text max4;

	public void SetValues(GLStats gLStats)
	{
		if (gLStats != null) 
		{
			totalRuns.text 	= gLStats.totalRuns;
			sixer.text 		= gLStats.totalSixes;
			fours.text 		= gLStats.totalFours;
			fifties.text 	= gLStats.fiftyCount;
			hundreds.text 	= gLStats.hundredCount;
		}
	}


}
