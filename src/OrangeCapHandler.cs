/*
 * Fills the fixed set of PlayerInfoHandler rows from a stats list in order, stopping at whichever
 * of the two is shorter.
 */
using UnityEngine;
using System.Collections.Generic;


public class OrangeCapHandler : MonoBehaviour 
{
	public PlayerInfoHandler[] playerInfoHandlerArr;
	
	public void SetValue(List<PlayerStats> pStatsList)
	{
		for(int i =0;i<pStatsList.Count && i < playerInfoHandlerArr.Length;i++)
		{
			playerInfoHandlerArr[i].SetValues(pStatsList[i]);
		}
	}

}
