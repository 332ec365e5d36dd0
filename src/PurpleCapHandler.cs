/*
 * Fills the wicket-taker rows the same way as the orange cap list: in order, up to the shorter of
 * list and rows. It logs the list size first.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurpleCapHandler : MonoBehaviour {

	public PlayerInfoHandler[] playerInfoHandlerArr;
	
	public void SetValue(List<PlayerStats> pStatsList)
	{
		Debug.LogWarning (pStatsList.Count);
		for(int i =0;i<pStatsList.Count && i < playerInfoHandlerArr.Length;i++)
		{
			playerInfoHandlerArr[i].SetValues(pStatsList[i]);
		}
	}
}
