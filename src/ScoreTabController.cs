/*
 * Polls the live score through DashBoardWSHandler.GetScoreUpdate, once immediately from Start and
 * then every 30 seconds. A non-null match fills the batsman and bowler rows, hides the loader and
 * shows the content. Then, depending on the scorecard count, the match goes to UpdateHomeScore as
 * single or double and the coming-soon panel is hidden. A null match or an empty scorecard list
 * shows the coming-soon panel.
 */
using UnityEngine;

public class ScoreTabController : MonoBehaviour {

	public BatsmanTabHandler[] batsmanTabHandler;
	public BowlerTabHandler[] bowlerTabHandler;

    public GameObject comingSoon;

	public UpdateHomeScore updateHomeScore;

	public GameObject loader;

	public GameObject content;
    
    void Start () {
		// The coming-soon panel stays up until a response reports that a score exists.
		SetUI (false);
        InvokeRepeating("InvokeScoreRefresh", 0.0f, 30.0f);
	}

	void InvokeScoreRefresh()
	{
		Debug.LogWarning ("InvokeScoreRefresh");
		DashBoardWSHandler.Instance.GetScoreUpdate (new CallBackWithMatcheData(OnGetMiniScoreCard)); 
	}

	internal void OnGetMatchData(MatchEntity _matchEntity)
	{
		if (_matchEntity != null) 
		{
			OnSetMatchData (_matchEntity);
		} 
		else 
		{
			Debug.LogError ("Match Entity is null");
		}
	}

	private void OnSetMatchData(MatchEntity _matchEntity)
	{
		// Fills only as many rows as there are handlers. For example, three batsmen and two
		// handlers fill two rows; with fewer players than handlers, the extra handlers keep their
		// previous values.
		for (int index = 0; (index < (_matchEntity.miniScore.batting.BatsmenList.Count)) && index < batsmanTabHandler.Length; index++)
		{
			batsmanTabHandler[index].SetValues (_matchEntity.miniScore.batting.BatsmenList[index]);
		}

		for (int i =0; i < (_matchEntity.miniScore.bowling.BowlerList.Count) && i < bowlerTabHandler.Length; i++)
		{
			bowlerTabHandler[i].SetValues (_matchEntity.miniScore.bowling.BowlerList[i]);
		}

		// The activeSelf checks skip SetActive calls on refreshes where the state is already
		// correct.
		if (loader.activeSelf) 
		{
			loader.SetActive (false);
		}

		if (!content.activeSelf) 
		{
			content.SetActive (true);
		}
	}
	
	

	private void OnGetMiniScoreCard(MatchEntity _matchEntity)
	{
Debug.LogWarning("OnGetMiniScoreCard");
		if (_matchEntity != null) 
		{
			// Batsman and bowler rows are filled even if the scorecard list turns out to be empty.
			OnGetMatchData (_matchEntity);

			if (_matchEntity.ScorecardList.Count > 0) 
			{
                // A list with more than two entries matches neither branch and leaves the
                // coming-soon state unchanged.
                if (_matchEntity.ScorecardList.Count == 1)
                {
                    SetUI(true);
                    updateHomeScore.SetUISingle(_matchEntity);
                }
                else if(_matchEntity.ScorecardList.Count == 2)
                {
                    SetUI(true);
                    updateHomeScore.SetUIDouble(_matchEntity);
                }
            } 
			else 
			{
				SetUI (false);
			}
		}
		else
		{
			SetUI (false);
		}
	}

    internal void SetUI(bool isScoreAvailable)
    {
        Debug.LogWarning("Set UI :: " + isScoreAvailable);
        if (isScoreAvailable)
        {
            comingSoon.gameObject.SetActive(false);
        }
        else
        {
            comingSoon.gameObject.SetActive(true);
        }
    }
}
