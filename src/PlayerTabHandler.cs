/*
 * Sets the wickets text from a GLStats object's mostWickets count and does nothing when the stats
 * are null.
 */
using UnityEngine;

public class PlayerTabHandler : MonoBehaviour {

    public UnityEngine.UI.Text wickets;
    public UnityEngine.UI.Text balls;
    public UnityEngine.UI.Text maxWicketTaker;
    public UnityEngine.UI.Text bestEcon; 
    public UnityEngine.UI.Text wkt4;
    public UnityEngine.UI.Text wkt5;
    public UnityEngine.UI.Text mostWkt4_5; 

	public void SetValues(GLStats gLStats)
	{
		if (gLStats != null) 
		{
			wickets.text 		= gLStats.mostWickets.count;
		} 
	}
}
