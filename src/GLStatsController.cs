/*
 * Hides the stats content, requests team stats, and when the callback arrives passes the same data
 * to both tab handlers before swapping the loader for the content.
 */
using UnityEngine;

public class GLStatsController : MonoBehaviour
{
    public TeamHandler teamHandler;
    public PlayerTabHandler playerTabHandler;
    public GameObject loader;
    public GameObject content;

    void Start ()
    {
        content.SetActive (false);
        DashBoardWSHandler.Instance.GetTeamStats (OnGetTeamStats);
    }

    void OnGetTeamStats (GLStats gLStats)
    {
        teamHandler.SetValues (gLStats);
        playerTabHandler.SetValues (gLStats);

        // Content is shown only after both handlers are filled, so no half-filled tab is visible.
        content.SetActive (true);
        loader.SetActive (false);
    }
}
