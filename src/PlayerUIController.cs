/*
 * Drives the dashboard's home screen. It builds the row of five top tabs, switches panels through
 * DashboardUIController when a tab is chosen, fills the vertical player list and the wish-list
 * handlers from DataManager, and shows or hides the player detail panel. Only one scroll view is
 * meant to be visible at a time, so the Show...Scroll methods hide the other lists, and tab
 * selection hides each list that does not belong to the chosen tab. Tab buttons are kept in
 * selectedPlayerbtns in creation order, so a button's position equals the tab index used by
 * SetItemsOnHomeTypeSelClick and SetBtnStateActive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerUIController : MonoBehaviour {
	public DashboardUIController dashUIController;

	public GameObject homePanelHor_LayoutParent;
	public GameObject homePanelHor_ContentType1;

	public GameObject homePanelVert_LayourParent;
	public GameObject homePanelVert_ContentType1;

    public GameObject homePanel_playerDetails;
    public SpriteText aboutUsText;

	public UIScrollList scrollList;
	public UIListItem itemPrefab;

    public GameObject teamLoader;

	public GameObject playerScrollContainer;
	public GameObject scoreCardScrollContainer;
	public GameObject newsScrollContainer;

    private string[] playerTypeSelection = { "BATSMEN", "BOWLER", "All ROUNDER", "WICKET KEEPER" };
    /// <summary>
    /// The order of homeTypeSelection defines the tab indexes 0 to 4 that
    /// SetItemsOnHomeTypeSelClick switches on.
    /// </summary>
    private string[] homeTypeSelection = { "HOME", "TEAM", "MATCH CENTRE", "FIXTURES", "SOCIAL" };

    private List<GameObject> curPlayerPrefabs = new List<GameObject>();
    private List<PlayerEntity> curPlayerList = new List<PlayerEntity>();

    private List<GameObject> playerPrefabs_Bat = new List<GameObject>();
    private List<GameObject> playerPrefabs_Ball = new List<GameObject>();
    private List<GameObject> playerPrefabs_AR = new List<GameObject>();
    private List<GameObject> playerPrefabs_Wk = new List<GameObject>();

    private List<PlayerEntity> playerList_Bat = new List<PlayerEntity>();
    private List<PlayerEntity> playerList_Ball = new List<PlayerEntity>();
    private List<PlayerEntity> playerList_AR = new List<PlayerEntity>();
    private List<PlayerEntity> playerList_WK = new List<PlayerEntity>();
    private List<GameObject> playerSubmissionList = new List<GameObject>();

    /// <summary>
    /// Number of leading items that InitiallyDeactivePrefabChilds keeps active; items at this index
    /// or later are hidden.
    /// </summary>
    private int minThreshold = 5;

    /// <summary>
    /// Home tab buttons in creation order; entry i is the tab labeled homeTypeSelection[i]. The
    /// shown code only appends to this list.
    /// </summary>
    internal List<Button> selectedPlayerbtns = new List<Button>();

    //Populates Home banner Type1 and Type2 with default values. 
    //Home Type2 is disabled as per requirement
    //Add button listeners to HOME state buttons
    private void Start()
    {
        // The tabs are built first, then each Hide call turns off its list, so no scroll view
        // shows until a tab is chosen.
        AddItemsToHomePanelHorScrollList();
        HideFixturesScroll();
        HideScroll();
        HideNewsScroll();
        HideScoreCardScroll();
    }

    /// <summary>
    /// Handles a tab click. It marks the tab selected, asks the dashboard for the matching panel (0
    /// home, 1 team, 2 match centre, 3 fixtures, 4 social), then hides every list that tab does not
    /// own. For index 3, the player, score card and news lists are hidden and the fixtures list is
    /// left as it is. An index outside 0 to 4 shows no panel and hides all four.
    /// </summary>
    internal void SetItemsOnHomeTypeSelClick(int index)
    {
        SetBtnStateActive(index, this.selectedPlayerbtns);
        switch (index)
        {
            case 0:
                this.dashUIController.ShowHomeContentPanel();
                break;
            case 1:
                this.dashUIController.ShowMelretecLions();
                break;
            case 2:
                this.dashUIController.ShowMatchCentrePanel();
                break;
            case 3:
                this.dashUIController.ShowSchedulePanel();
                break;
            case 4:
                this.dashUIController.ShowNewsFeedPanel();
                break;
        }
        if(index != 1)
            this.HideScroll();
        if(index != 3)
            this.HideFixturesScroll();
        if(index != 2)
            this.HideScoreCardScroll();
        if(index != 4)
            this.dashUIController.HideNewsFeedPanelView();
    }

    /// <summary>
    /// Styles a tab group so the button at _index looks selected: it becomes non-interactable, its
    /// text fully opaque and its first child (the highlighter) shown. All other buttons become
    /// clickable, with text at half alpha and the highlighter hidden. Each button needs a Text on
    /// the same object and at least one child. An out-of-range index leaves every button in the
    /// unselected style.
    /// </summary>
    internal void SetBtnStateActive(int _index, List<Button> _btns)
    {
        for (int i = 0; i < _btns.Count; i++)
        {
            Text _btnTxt = _btns[i].GetComponent<Text>();
            if (i == _index)
            {
                _btns[i].interactable = false;
                _btnTxt.color = new Color(_btnTxt.color.r, _btnTxt.color.g, _btnTxt.color.b, 1f);
                _btns[i].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                _btns[i].interactable = true;
                _btnTxt.color = new Color(_btnTxt.color.r, _btnTxt.color.g, _btnTxt.color.b,0.5f);
                _btns[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    //Shallow Copies the Gameobjects List
    private void CopyItemList(List<GameObject> source, List<GameObject> target)
    {
        // Clears target first, so passing the same list as both source and target leaves it empty.
        target.Clear();
        for (int i = 0; i < source.Count; i++)
        {
            target.Add(source[i]);
        }
    }

    /// <summary>
    /// Same as CopyItemList for player entities: target ends up holding the source's references in
    /// the same order.
    /// </summary>
    private void CopyPlayerList(List<PlayerEntity> source, List<PlayerEntity> target)
    {
        target.Clear();
        for (int i = 0; i < source.Count; i++)
        {
            target.Add(source[i]);
        }
    }

    //Deactivates all the childs of a HOME Type
    internal void InitiallyDeactivePrefabChilds(List<GameObject> curPlyList, int childCount)
    {
        // Hides the first childCount children of every item, then shows them again on the first
        // minThreshold items. With 8 items and childCount 2, items 0 to 4 end with children 0 and
        // 1 active, and items 5 to 7 have both hidden. Each item must have at least childCount
        // children.
        for (int i = 0; i < curPlyList.Count; i++)
        {
            for (int j = 0; j < childCount; j++)
            {
                curPlyList[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }

        // This loop is bounded by both minThreshold and the list length, so a list shorter than
        // five is fully shown again without going out of range.
        for (int w = 0; w < minThreshold && w < curPlyList.Count; w++)
        {
            for (int j = 0; j < childCount; j++)
            {
                curPlyList[w].transform.GetChild(j).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides children startIndex to childCount-1 on every item from index minThreshold onward and
    /// leaves the first five items untouched. For example, startIndex 1 and childCount 3 hide
    /// children 1 and 2 of item 5 onward. A list of five or fewer items is not changed.
    /// </summary>
    internal void InitiallyDeactivePrefabChilds(List<GameObject> curPlyList, int childCount, int startIndex)
    {
        for (int i = minThreshold; i < curPlyList.Count; i++)
        {
            for (int j = startIndex; j < childCount; j++)
            {
                curPlyList[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }
    }

    //This initially active specific pic and text childs for first 5
    internal void InitiallyDeactivePrefabChilds(Transform parent, int childCount)
    {

        // Works like the list overload but on the direct children of parent, in sibling order;
        // each of them must have at least childCount children of its own.
        for (int i = 0; i < parent.childCount; i++)
        {
            for (int j = 0; j < childCount; j++)
            {
                parent.GetChild(i).transform.GetChild(j).gameObject.SetActive(false);
            }
        }

        for (int w = 0; w < minThreshold && w < parent.childCount; w++)
        {
            for (int j = 0; j < childCount; j++)
            {
                parent.GetChild(w).transform.GetChild(j).gameObject.SetActive(true);
            }
        }
    }

    //Scrollable Home Banner Type1 with Tab panel like state preservation
	private void AddItemsToHomePanelHorScrollList(){
		// Builds one tab per entry of homeTypeSelection.
		CreateHomePanelHorScrollableContent (this.homePanelHor_ContentType1, this.homeTypeSelection.Length);
	}

    //Variable Prefab instantiation, Prefab and Instance count are passed
    private void CreateHomePanelHorScrollableContent(GameObject _itemPrefab, int _count) {
		// Each instance is parented without keeping its world position, given its index and this
		// controller through HorizontalTabHandler, added to selectedPlayerbtns and labeled. The
		// prefab therefore needs Button, Text and HorizontalTabHandler components. Tabs are
		// appended, so calling this again would add buttons after the existing five.
		for(int i = 0; i != _count; i++) {
            //Creates desired number of instances of the prefab
			GameObject tab = Instantiate(_itemPrefab);
			tab.SetActive(true);
            //Set Parent to HOME childs
            tab.transform.SetParent(homePanelHor_LayoutParent.transform, false);
            tab.GetComponent<HorizontalTabHandler>().SetHomeContentIndex(i, this);
            selectedPlayerbtns.Add(tab.GetComponent<Button>());
            tab.GetComponent<Text>().text = homeTypeSelection[i];
		}
        // Tab 0 starts as the selected tab.
        SetBtnStateActive(0, this.selectedPlayerbtns);
        StartCoroutine(WidenFirstTabHighlighter());
    }

    /// <summary>
    /// Sets the first tab's highlighter width to 166 and keeps its height. It waits 0.05 seconds
    /// first, so the change lands in a later frame than the one that built the tabs.
    /// selectedPlayerbtns must hold at least one button by then.
    /// </summary>
    IEnumerator WidenFirstTabHighlighter()
    {
        yield return new WaitForSeconds(0.05f);
        var rect = selectedPlayerbtns[0].transform.GetChild(0).GetComponent<RectTransform>();
        rect.sizeDelta = new Vector3(166, rect.sizeDelta.y);
    }

    //Default Flow for preset sequence
    internal void AddItemsToHomePanelVertScrollList(){
		CreateHomePanelPlayerViewVertScrollableContent (this.homePanelVert_ContentType1);
	}

    //Create Defualt Layout
    //Bat,Ball,AR,WK Items parent to Horizontal Layout Prefab
    private void CreateHomePanelPlayerViewVertScrollableContent(GameObject _itemPrefab) {
        Debug.Log("CreateHomePanelPlayerViewVertScrollableContent");
        // The wish-list handler list is cleared first, so a rebuild does not keep handlers from
        // earlier rows.
        WishTeamTabHandler.instance.ClearWLSPlyHndrl();
        // For each player in DataManager's list, this creates a scroll-list row whose
        // WishListSelectedPlayerHandler gets the player, this controller and the index. It
        // registers that handler with WishTeamTabHandler and also creates a card named after the
        // player under the vertical layout parent.
        for (int i = 0; i < DataManager.instance.RajkotPlayers.Count; i++)
        {
            GameObject listItem = scrollList.CreateItem(itemPrefab.gameObject).gameObject;
            WishListSelectedPlayerHandler wLSPlyHndlr = listItem.GetComponent<WishListSelectedPlayerHandler>();
            wLSPlyHndlr.SetPlayerEntity(DataManager.instance.RajkotPlayers[i], this, i);
            WishTeamTabHandler.instance.wLSPlyHndrl.Add(wLSPlyHndlr);
            GameObject card = Instantiate(_itemPrefab);
            card.name = DataManager.instance.RajkotPlayers[i].PlayerName;
            card.transform.SetParent(homePanelVert_LayourParent.transform, false);
            card.GetComponent<SelectedPlayerTabHandler>().SetPlayerEntity(DataManager.instance.RajkotPlayers[i], this);
        }
        // The loading indicator is hidden once every player has a row and a card.
        teamLoader.SetActive(false);
    }

    //Show player details - emulate as form elements should be visible for player details
    internal void ShowPlayerDetailProfilePanel(PlayerEntity _curPEntity, bool isStateActive)
    {
        // Switches the dashboard to the detail view: it sets the title and back button, hides the
        // lists and home panels, sets the shown flag, then makes the detail panel and home panel
        // visible. The data comes from GetPlayerDetailedStats.Instance.PDetailStats, so those
        // stats must already be loaded for _curPEntity; isStateActive sets the wish button's
        // state.
        this.dashUIController.SetTitle("Player Info");
        this.dashUIController.ShowBackBtn();
        this.HideFixturesScroll();
        this.HideScroll();
        this.dashUIController.DisableAllHomePanels();

        DashboardManager.instance.IsPlayerDetailShown = true;
        GameManager.instance.GameObjectVisibility(true, new GameObject[] { homePanel_playerDetails, this.dashUIController.homePanel });
        this.homePanel_playerDetails.GetComponent<SetPlayerImage>().SetPlayer(GetPlayerDetailedStats.Instance.PDetailStats, _curPEntity);
        this.homePanel_playerDetails.GetComponent<ScoreBoardController>().SetBattingStats(GetPlayerDetailedStats.Instance.PDetailStats);
        this.homePanel_playerDetails.GetComponent<ScoreBoardController>().SetBowlingStats(GetPlayerDetailedStats.Instance.PDetailStats);
        this.homePanel_playerDetails.GetComponent<PlayerInfoWishHandler>().SetWishBtnState(isStateActive, _curPEntity);
    }

    internal void SetDefaultPlyProfileValues()
    {
        // Clears the detail panel's name texts and puts back the placeholder cover image.
        this.homePanel_playerDetails.GetComponent<SetPlayerImage>().ResetPlayerName();
    }

    internal void HidePlayerDetailProfilePanel()
    {
        // Returns from the detail view to the player list: shows the settings button and the
        // player scroll, clears the shown flag and hides the detail panel.
        this.dashUIController.ShowSettingBtn();
        this.ShowScroll();
        DashboardManager.instance.IsPlayerDetailShown = false;
        GameManager.instance.GameObjectVisibility(false, new GameObject[] {this.homePanel_playerDetails});
    }

    internal void HidePlayerDetailProfilePanelOnMatchCentre()
    {
        // Same exit as HidePlayerDetailProfilePanel, but all four lists are hidden instead of the
        // player list being shown.
        this.dashUIController.ShowSettingBtn();
        this.HideScroll();
        this.HideFixturesScroll();
        this.HideNewsScroll();
        this.HideScoreCardScroll();
        DashboardManager.instance.IsPlayerDetailShown = false;
        GameManager.instance.GameObjectVisibility(false, new GameObject[] {this.homePanel_playerDetails});
    }

    internal void ShowScroll() {
        // Shows the player list, hides the other three lists and scrolls back to the top.
        this.playerScrollContainer.SetActive(true);
        this.HideFixturesScroll();
        this.HideScoreCardScroll();
        this.HideNewsScroll();
        this.scrollList.gameObject.SetActive(true);
        this.scrollList.ScrollListTo(0);
    }

    internal void ShowTeamList()
    {
        // Showing the team tab only starts the wish-list refresh; this method toggles no list
        // itself.
        this.ShowWishScroll();
    }

    internal void ShowWishScroll()
    {
        // Starts the player and team wish-list fetches and calls SetUI right away, without waiting
        // for them; the callbacks refresh the counters when each fetch reports back.
        WishHitDataFetch.Instance.FetchWishPlayerListData(this.OnWishListPlayerCallback);
        WishHitDataFetch.Instance.FetchWishTeamListData(this.OnWishListTeamCallback);
        WishTeamTabHandler.instance.SetUI();
    }

    internal void OnWishListTeamCallback(bool IsSuccessFull, string Error)
    {
        // On success the team wish counter is refreshed; on failure the Error text is not used and
        // only a generic log line is written.
        if (IsSuccessFull)
        {
            WishTeamTabHandler.instance.SetWishCounterText();
            Debug.Log("FetchWishListData Success");
        }
        else
        {
            Debug.LogError("error");
        }
    }
   
    internal void OnWishListPlayerCallback(bool IsSuccessFull, string Error) 
    {
        // Same pattern for players: success refreshes the per-player wish counters, and failure
        // only logs.
        if (IsSuccessFull)
        {
            WishTeamTabHandler.instance.SetWLSPlyHndrlWishCounter();
            Debug.Log("FetchWishListData Success");
        }
        else
        {
            Debug.LogError("error");
        }
    }

    internal void ShowFixturesScroll()
    {        
        this.HideScroll();
        this.HideScoreCardScroll();
        this.HideNewsScroll();
        this.dashUIController.fixturesScrollList.gameObject.SetActive(true);
        this.dashUIController.fixturesScrollList.ScrollListTo(0);
    }

    internal void ShowScoreCardScroll()
    {
        // Only hides the player, news and fixtures lists; the score card list's own visibility
        // stays as it was.
        this.HideScroll();
        this.HideNewsScroll();
        this.HideFixturesScroll();
    }

    internal void ShowNewsScroll()
    {
        // Shows the news container and list, scrolled to the top, after hiding the other three
        // lists.
        this.newsScrollContainer.SetActive(true);
        this.HideScroll();
        this.HideScoreCardScroll();
        this.HideFixturesScroll();
        this.dashUIController.newsScrollList.gameObject.SetActive(true);
        this.dashUIController.newsScrollList.ScrollListTo(0);
    }

    internal void HideNewsScroll()
    {
        // Turns off both the news container and the dashboard's news list inside it.
        this.newsScrollContainer.SetActive(false);
        this.dashUIController.newsScrollList.gameObject.SetActive(false);
    }

    internal void HideScoreCardScroll()
    {
        this.scoreCardScrollContainer.SetActive(false);
        this.dashUIController.scoreBoardScrollList.gameObject.SetActive(false);
    }

    internal void HideScroll()
    {
        // Turns off both the player container and the scroll list inside it.
        this.playerScrollContainer.SetActive(false);
        this.scrollList.gameObject.SetActive(false);
    }

    internal void HideFixturesScroll()
    {
        // The fixtures list has no separate container here, so only the list is turned off.
        this.dashUIController.fixturesScrollList.gameObject.SetActive(false);
    }

    public void ShowAboutUs()
    {
        aboutUsText.Text = "<b>About Us</b>\n\u00A0" +
        "\n" +
       "Courage against all odds. A readiness to take any challenge on. And an energy that will make every fan\u00A0roar with us!" +
       "\u00A0That’s the spirit of the Melretec Lions, and of Obvezo Technologies.\n" +
       "\u00A0\n" +
        "Obvezo was founded over 20 years ago, in 1996, and has built a legacy of innovation through products that are the epitome of style and substance. " +
        "This includes mobile phones, multimedia speakers, LED TVs, washing machines, mobile accessories and wearable devices. " +
        "Today, it is a matter of great pride that Obvezo is the No. 1 Indian mobile handset and multimedia speaker brand.\n" +
       "\u00A0\n" +
        "Obvezo has been associated with sports and cricket for a long time. " +
        "With the acquisition of the Telneren IPL team, Obvezo is now an integral part of the biggest sports carnival in India. " +
        "The team has been named Melretec Lions, drawing on the deep sense of pride in our roots and all that symbolises the lion-hearted, go-getting, swashbuckling spirit of Melretec. " +
        "If there’s a ‘can-do’ spirit anywhere, it’s right here.\n" +
       "\u00A0\n" +
        "So, come support us as we set out to not only win the game, but to win hearts as well.\nWe are the Melretec Lions. And you’re going to hear us roar.\n";
    }
}
