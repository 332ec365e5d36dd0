/*
 * Makes a set of buttons act as tabs. At Start each button gets a TabPanelBtn holding its index
 * and a click listener. A click resets all buttons, then marks the clicked one non-interactable
 * with its first child shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabPanel : MonoBehaviour {

	public Button[] btns;

	void Start () {
		InitilizeTabs ();
	}
	
	internal void SetButtons(Button[] _btns)
	{
	}

	internal void ResetAllBtnState()
	{
		for (int i = 0; i < this.btns.Length; i++)
		{
            this.btns[i].interactable = true;
			this.btns[i].transform.GetChild(0).gameObject.SetActive(false);
		}
    }

	internal void SetCurBtnActive(int index)
	{
        this.btns[index].interactable = false;
        this.btns[index].transform.GetChild(0).gameObject.SetActive(true);
    }

	private void InitilizeTabs()
	{
		for (int i = 0; i < this.btns.Length; i++)
		{
			// Buttons that already carry a TabPanelBtn keep their existing index; only newly added
			// components are given i.
			if (this.btns[i].GetComponent<TabPanelBtn>() == null)
			{
                this.btns[i].gameObject.AddComponent<TabPanelBtn>();
                this.btns[i].GetComponent<TabPanelBtn>().SetCurrentIndex(i);
			}
			this.btns[i].GetComponent<Button>().onClick.AddListener(this.btns[i].GetComponent<TabPanelBtn>().SetSelectedState);
		}
	}
}
