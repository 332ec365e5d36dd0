/*
 * Stacks filter tabs downward. Each AddFilter call places the tab at startPos, lowered by tabDiff
 * for every tab already added, so the third tab (index 2) lands at startPos.y - 2 * tabDiff.
 */
using UnityEngine;

public class FilterTabContainer : MonoBehaviour 
{
	internal int filterIndex = 0;

	public float tabDiff;

	public Vector3 startPos;

    void Start ()
    {
	    
	}
    	
	internal void AddFilter(GameObject filterTab)
	{
		filterTab.transform.position = new Vector3 (startPos.x, startPos.y - filterIndex * tabDiff, startPos.z);

		filterIndex++;
	}
}
