/*
 * Builds and shows the games popup. ShowGamesTab fills the list until one build succeeds, which
 * isContentCreated records, and then activates the popup. SetContent destroys tabs left by an
 * earlier build and instantiates one GameTab copy under container for each entry in
 * DataManager.instance.GameList. It initialises each copy with its game and hides the loader
 * whether or not any games were found.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamesController : MonoBehaviour
{
    public GameObject gamePopUp;
    public GameTab gameTab;
    public GameObject container;
    public GameObject loader;
    public List<GameObject> gameTabs = new List<GameObject>();

    GameObject tabGO;

    bool isContentCreated = false;
    // Use this for initialization
    void Start()
    {

    }
    public void ShowGamesTab()
    {
        if (!isContentCreated)
        {
            SetContent();
        }
        gamePopUp.SetActive(true);
    }
    public void CloseGameTab()
    {
        gamePopUp.SetActive(false);
    }
    public void SetContent()
    {
        ClearGameTab();
        // With an empty list isContentCreated stays false, so the next ShowGamesTab tries the
        // build again.
        if (DataManager.instance.GameList.Count == 0)
        {
            Debug.LogError("No games available");
        }
        else
        {
            foreach (GameEntity game in DataManager.instance.GameList)
            {
                tabGO = Instantiate(gameTab.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                tabGO.transform.SetParent(container.transform, false);
                tabGO.GetComponent<GameTab>().Init(game);
                gameTabs.Add(tabGO);
            }
            isContentCreated = true;
        }
        loader.SetActive(false);
    }

    void ClearGameTab()
    {
        foreach (GameObject tab in gameTabs)
        {
            Destroy(tab.gameObject);
        }
        gameTabs.Clear();
    }

    public void OnClickBackBtn()
    {
        CloseGameTab();
    }

}
