/*
 * Builds the points-tally list once. The first SetUI call creates one row per DataManager
 * points-tally entry under the layout parent and then hides the loader; later calls do nothing.
 */
using UnityEngine;

public class PointsTallyController : MonoBehaviour {
    public GameObject pTPrefab;
    public GameObject pTLayoutParent;

	private bool isCreated = false;
	public GameObject loader;
   internal void SetUI()
    {
        print("Is created..........................");
		if (!isCreated) 
		{
			CreatePointTallyVertScroll ();
		}
    }

    void CreatePointTallyVertScroll()
    {
        for (int i = 0; i < DataManager.instance.PointTallyList.Count; i++)
        {
            GameObject row = Instantiate(pTPrefab);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position.
            row.transform.SetParent(pTLayoutParent.transform, false);
            row.GetComponent<PTTabHandler>().SetUI(DataManager.instance.PointTallyList[i]);
        }
		// An empty list still marks the list as created and hides the loader, so later calls will
		// not rebuild it.
		isCreated = true;
		loader.SetActive (false);
    }

}
