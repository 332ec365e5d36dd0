/*
 * Tracks whether the shop feed is shown. Show writes 5.2 into the dashboard's webFeedRect and
 * marks the feed visible, and pausing the app while it is visible marks it hidden.
 */
using UnityEngine;

public class ShopController : MonoBehaviour 
{
    bool isShopFeedVisible;

    internal void Show()
    {
        DashboardManager.instance.webFeedRect = new Vector4 (5.2f,0,0,0);
        isShopFeedVisible = true;
    }

    internal void Hide()
    {
        isShopFeedVisible = false;
    }

    void OnApplicationPause (bool _isPaused)
    {
        if (isShopFeedVisible)
        {
            Debug.Log ("Is Paused: " + _isPaused);
            
            // Resuming does not set the flag again, so Show must be called again after a pause.
            if (_isPaused)
            {
                Hide ();
            }
        }
    }
}
