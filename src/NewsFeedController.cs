/*
 * Shows a news feed in a web view, with two buttons that switch between a Twitter page and a
 * Facebook page. Enabling the component loads the Twitter page, and disabling it or pressing back
 * hides the web view through WebMediator. Show activates the pop-up, writes this screen's value
 * into the dashboard's webFeedRect and selects the Twitter tab. The button for the feed on screen
 * is made non-interactable, so only the other feed's button can be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsFeedController : MonoBehaviour {

    public enum NEWS_FEED_TAB
    {
        NONE,
        FACEBOOK_TAB,
        TWITTER_TAB
    }
	public Button facebookBtn;
	public Button twitterBtn;
	public GameObject contentPopUp;
    bool isNewFeedVisible;

    public float demoVal;

	void Awake () 
	{
	}

	void ActivateWebView(string url)
	{
        WebMediator.LoadUrl (url);
        // Screen.height/3 is integer division, so on a 1920-pixel-high screen this margin is 640 -
        // 20 = 620.
        WebMediator.SetMargin (12, Screen.height/3 - 20, 12, 60);
        WebMediator.Show ();
	}

	void OnEnable()
	{
        // Loading a page on enable means the web view has content before any tab is pressed.
        ActivateWebView ("http://feeds.example/news/twitter");
	}

    void OnDisable()
    {
        WebMediator.Hide ();
    }

	public void OnClickTwitter()
	{
        ActivateWebView ("http://feeds.example/news/twitter");
        ShowTwitterFeeds ();
    }
    
	public void OnClickFacebook()
	{
        ActivateWebView ("https://www.facebook.com/ExampleTeamPage/");
        ShowFacebookFeeds ();
    }

	void ShowTwitterFeeds()
	{
        // The button for the feed just loaded is disabled and the other is enabled, so each feed
        // can be reached only from the other one.
        twitterBtn.interactable = false;
		facebookBtn.interactable = true;
	}

	void ShowFacebookFeeds()
	{
        facebookBtn.interactable = false;
        twitterBtn.interactable = true;
	}

    internal void Show ()
    {
        // ShopController and TicketController write 5.2 into this same dashboard field, so
        // whichever Show ran last decides its value.
        DashboardManager.instance.webFeedRect = new Vector4 (3.7f,0,0,0);

        contentPopUp.SetActive (true);
        OnClickTwitter ();
        isNewFeedVisible = true;
    }

    internal void Hide ()
    {
        isNewFeedVisible = false;
    }


	public void OnClickBackBtn()
	{
        // Hide only clears the visibility flag, so the separate WebMediator.Hide call is what
        // removes the web view.
        Hide ();
        WebMediator.Hide ();
    }
}
