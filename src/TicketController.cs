/*
 * Tracks whether the ticket feed is shown. Show sets the same dashboard webFeedRect value as the
 * shop, and a pause while the feed is visible clears the flag.
 */
using UnityEngine;

public class TicketController : MonoBehaviour 
{
    bool isTicketFeedVisible;

    internal void Show()
    {
        DashboardManager.instance.webFeedRect = new Vector4 (5.2f,0,0,0);
        isTicketFeedVisible = true;
    }

    internal void Hide()
    {
        isTicketFeedVisible = false;
    }
    
    void OnApplicationPause (bool _isPaused)
    {
        if (isTicketFeedVisible)
        {
            Debug.Log ("Is Paused: " + _isPaused);
            
            // Only a pause clears the flag, and resuming leaves it false until Show runs again.
            if (_isPaused)
            {
                Hide ();
            }
        }
    }
}
