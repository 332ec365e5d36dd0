/*
 * One tab button: it finds its TabPanel among its parents at Start and, when clicked, asks that
 * panel to select this button's index.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class TabPanelBtn : MonoBehaviour {

	public TabPanel panel;
	private int curIndex;

	// Use this for initialization
	void Start () {
		panel = this.GetComponentInParent<TabPanel>();
	}

	internal void Selected(){
	}

	internal void SetCurrentIndex(int _index){
		curIndex = _index;
	}

	internal void SetSelectedState(){
		TabPanel _panel = this.panel.GetComponent<TabPanel>();
		_panel.ResetAllBtnState();
		_panel.SetCurBtnActive(curIndex);
	}
}
