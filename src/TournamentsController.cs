/*
 * Requests tournament stats in Start while the content is hidden. A non-null result shows the
 * content, hides the loader and passes the most-runs list to the orange cap rows, the most-wickets
 * list to the purple cap rows, and the max sixes and fours to the award handler.
 */
using UnityEngine;

public class TournamentsController : MonoBehaviour {

	public OrangeCapHandler orangeCapHandler;
	public PurpleCapHandler purpleCapHandler;
	public AwardHandler awardHandler;

	public GameObject loader;
	public GameObject content;

	void Start () {
		content.SetActive (false);
		DashBoardWSHandler.Instance.GetTournamentsStats (new CallBackWithTournamentstats (OnGetDataTournament));
	}

	private void OnGetDataTournament(Tournamentstats tournamentstats)
	{
		if (tournamentstats != null) 
		{
			content.SetActive (true);
			loader.SetActive (false);
			orangeCapHandler.SetValue (tournamentstats.mostRunsList);
			purpleCapHandler.SetValue (tournamentstats.mostWicketsList);
			awardHandler.SetValue (tournamentstats.maxSixes, tournamentstats.maxFours);
		} 
		else 
		{
			// On a null result, the loader stays visible and the content stays hidden.
			Debug.LogError ("OnGetDataTournament:tournamentstats is null");
		}
	}

}
