/*
 * Requests the weekly winner ranking on Start. When the callback fires, it creates one prefab item
 * per entry in DataManager's ranking list under the layout object. Each item's LDTabHandler
 * receives that entry's ranking, user name and points, along with its list index.
 */
using UnityEngine;

public class SetGullyRanking : MonoBehaviour {

	public GameObject layout;
	public GameObject itemPrefab;
	public GameObject loader;
	
	void Start()
	{
		DashBoardWSHandler.Instance.GetGetWeeklyWinnerRanking (new CallBack (OnGetWeeklyWinnerRanking));
	}
	void OnGetWeeklyWinnerRanking()
	{
		SetUI ();
	}

	void SetUI()
	{
		for (int i = 0; i < DataManager.instance.TrivaRankingList.Count; i++) {
			GameObject item=Instantiate(itemPrefab);
			item.SetActive (true);
			// Passing false keeps the prefab's local layout values instead of its world position.
			item.transform.SetParent(this.layout.transform, false);
			LDTabHandler handler=item.GetComponent<LDTabHandler>();
			handler.SetValues (DataManager.instance.TrivaRankingList[i].Ranking, DataManager.instance.TrivaRankingList[i].UserName, DataManager.instance.TrivaRankingList[i].Points,i);
		}
	}
}
