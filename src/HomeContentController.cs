/*
 * From Start it polls for a mini scorecard every 30 seconds, making the first call at once, and
 * switches the home layout to match. OnGetMiniScoreCard shows the score panel through
 * UpdateHomeScore when the match carries one or two scorecards, and hides it for null or empty
 * data. SetUI shows or hides the panel and moves the top offset of the scroll area to make room
 * for it.
 */
using UnityEngine;

public class HomeContentController : MonoBehaviour
{
    public SetHomeScrolling setHomeScrolling;
    public UpdateHomeScore updateHomeScore;
    // Use this for initialization
    void Start()
    {
        SetUI(false);
        // InvokeScoreRefresh is invoked by its name as a string, so renaming the method breaks the
        // polling.
        InvokeRepeating("InvokeScoreRefresh", 0, 30);
    }

    void InvokeScoreRefresh()
    {
        Debug.LogWarning("InvokeScoreRefresh");
        DashBoardWSHandler.Instance.GetScoreUpdate(OnGetMiniScoreCard);
    }

    void OnGetMiniScoreCard(MatchEntity _matchEntity)
    {
        Debug.LogWarning("OnGetMiniScoreCard");
        if (_matchEntity != null)
        {
            if (_matchEntity.ScorecardList.Count > 0)
            {
                // Three or more scorecards match neither branch, so the panel stays as it was.
                if (_matchEntity.ScorecardList.Count == 1)
                {
                    SetUI(true);
                    updateHomeScore.SetUISingle(_matchEntity);
                }
                else if (_matchEntity.ScorecardList.Count == 2)
                {
                    SetUI(true);
                    updateHomeScore.SetUIDouble(_matchEntity);
                }

            }
            else
            {
                SetUI(false);
            }

        }
        else
        {
            SetUI(false);

        }

    }

    internal void SetUI(bool isScoreAvailable)
    {
        Debug.LogWarning("Set UI :: " + isScoreAvailable);
        if (isScoreAvailable)
        {
            updateHomeScore.gameObject.SetActive(true);
            // The top offset is -460 while the score panel is shown and -123 while it is hidden.
            // The x value is read back so only the top edge moves.
            setHomeScrolling.GetComponent<RectTransform>().offsetMax = new Vector2(setHomeScrolling.GetComponent<RectTransform>().offsetMax.x, -460);
            setHomeScrolling.SetContentScrolling();
        }
        else
        {
            updateHomeScore.gameObject.SetActive(false);
            setHomeScrolling.GetComponent<RectTransform>().offsetMax = new Vector2(setHomeScrolling.GetComponent<RectTransform>().offsetMax.x, -123);
        }

    }
}
