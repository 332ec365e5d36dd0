/*
 * Builds the news scroll list from DataManager.instance.ViewNewsList on the first ShowContent, and
 * after that only toggles the list's visibility. Each item gets a ViewNewsHandler filled with its
 * entry, and the loader is switched off once the list is built.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewNewsUIController : MonoBehaviour {

    public UIScrollList viewNewsScrollList;
	public GameObject viewNewsItemPrefab;
	public GameObject loader;
	
	bool isContentCreated = false;
	List<GameObject> newsContent = new List<GameObject> ();
	
	// Use this for initialization
	void Start () {
		
	}

	internal void ShowContent()
	{
	    // isContentCreated stops later calls from adding duplicate items to the scroll list.
	    if (!isContentCreated)
	    {
	        CreateNewsList (DataManager.instance.ViewNewsList);
	        isContentCreated = true;
	    }
        
        viewNewsScrollList.gameObject.SetActive (true);
	}
    
	internal void HideContent()
	{
		viewNewsScrollList.gameObject.SetActive (false);
	}
	
	void CreateNewsList(List<ViewNewsEntity> data)
	{
		newsContent.Clear ();
		
		for (int i=0; i < data.Count; i++) 
		{
			GameObject _obj = viewNewsScrollList.CreateItem(viewNewsItemPrefab).gameObject;
			ViewNewsHandler viewNewsHandler = _obj.GetComponent<ViewNewsHandler>();
			// SetValues starts each item's image download, so all downloads begin while the list
			// is being built.
			viewNewsHandler.SetValues(data[i]);
			newsContent.Add (_obj);
		}
		
		Debug.LogWarning ("Total ViewNewsEntity Count :: " + data.Count);
		// The loader is hidden even when the list is empty.
		loader.SetActive(false);
	}
	
	void InvokeCollider()
	{
	}
}
