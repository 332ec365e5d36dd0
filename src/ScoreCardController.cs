/*
 * Requests score cards from DashBoardWSHandler. The callback builds one ScoreCardHandler row per
 * match in DataManager and hides the loader. SetUI runs from Start and from
 * MatchCentreUIController, and keeps requesting until the rows exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreCardController : MonoBehaviour  
{
	public GameObject layout;
	public GameObject prefab;
	
	private bool isCreated = false;
	public GameObject loader;

	void Start () 
	{
		SetUI ();
	}

	internal void SetUI()
	{
		if (!isCreated) 
		{
			DashBoardWSHandler.Instance.GetScoreCard (new CallBack(OnGetScoreCardResponse)); 
		}
	}

	private void OnGetScoreCardResponse()
	{
		CreateMatchCenterScrollList (DataManager.instance.SocreCardList);
	}
		
	public void CreateMatchCenterScrollList(List<MatchEntity> Matches)
	{
        for (int index = 0; index < Matches.Count; index++) 
		{
            GameObject row = Instantiate(prefab);
			row.transform.SetParent(layout.transform,false);
			row.GetComponent<ScoreCardHandler>().SetScore(Matches[index]);
		}
		// Set only after the list is built, so each SetUI call made before the first response
		// sends another request.
		isCreated = true;
		loader.SetActive (false);
	}
}
