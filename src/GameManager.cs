/*
 * Persistent singleton with shared helpers: it toggles groups of panels, instantiates item prefabs
 * loaded from Resources with a one-entry cache, and returns to the UserLogin scene from a popup
 * callback. It also runs a network check coroutine whose result feeds IsInternetAvaiable and
 * InternetAvailableText. Instance lookup and duplicate removal follow the same pattern as
 * DataManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// These stay false and empty until CheckConnection has run.
    /// </summary>
    bool isInternetAvaiable = false;
    string internetAvailableText = string.Empty;

    static GameManager _instance = null;
    public static GameManager instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(GameManager)) as GameManager;

                if (!_instance)
                {
                    GameObject containerObj = new GameObject();
                    containerObj.name = "GameManager";
                    _instance = containerObj.AddComponent(typeof(GameManager)) as GameManager;

                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            //If I am the first instance, make me the Singleton
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != _instance) Destroy(this.gameObject);
        }
    }

    void Start()
    {
    }


    /// <summary>
    /// Applies one active state to every panel passed in. A null entry throws and stops the loop.
    /// </summary>
    internal void GameObjectVisibility(bool status, params GameObject[] panels)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].gameObject.SetActive(status);

        }
    }

    public bool IsInternetAvaiable
    {
        get
        {
            return isInternetAvaiable;
        }
    }
    public string InternetAvailableText
    {
        get
        {
            return internetAvailableText;
        }
    }
    /// <summary>
    /// Polls once per frame until the ping completes (available) or more than 10 seconds pass
    /// (unavailable). Example: started at 3.0 s and still pending at 13.1 s gives 10.1 &gt; 10, so
    /// the text becomes No network.
    /// </summary>
    IEnumerator CheckConnection()
    {
        var startTime = Time.timeSinceLevelLoad;
        Ping ping = new Ping("8.8.8.8");

        while (true)
        {
            internetAvailableText = "Checking network...";

            if (ping.isDone)
            {
                isInternetAvaiable = true;
                internetAvailableText = "Network available.";
                break;
            }


            else if (Time.timeSinceLevelLoad - startTime > 10.0f)
            {
                isInternetAvaiable = false;
                internetAvailableText = "No network.";
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    private string _previousName;
    private GameObject _itemPrefab;

    /// <summary>
    /// Reloads the prefab only when the name differs from the previous call. A, A loads once, but
    /// A, B, A loads three times. The path joins Items and the name with a backslash.
    /// </summary>
    internal GameObject CreateItem(string name)
    {
        if (name != _previousName)
        {
            _itemPrefab = (GameObject)Resources.Load("Items\\" + name);
            _previousName = name;
        }
        return Instantiate<GameObject>(_itemPrefab);
    }

    /// <summary>
    /// UserLogin must be a scene included in the build for LoadScene to find it.
    /// </summary>
    public void OnPopupOkBtnCallBack()
    {
        SceneManager.LoadScene("UserLogin");
    }





}
