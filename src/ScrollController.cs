/*
 * Switches between a fixtures scroll view and a player scroll view by activating one container and
 * deactivating the other, and tracks whether the scroll is shown. Show records the type so that
 * Hide can branch on it, while Hide only clears the visibility flag and leaves both containers'
 * active state unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScrollController : MonoBehaviour {

	public GameObject fixtureScrollContainer;
	public GameObject playerScrollContainer;

	public enum SCROLL_TYPE { PLAYER_SCROLL = 0, FIXTURES_SCROLL };
	[SerializeField]
	public SCROLL_TYPE scrollType;

	private bool isVisiable = false;

	internal void Show (SCROLL_TYPE _scrollType) {
		this.scrollType = _scrollType;
		isVisiable = true;
		if (scrollType == SCROLL_TYPE.FIXTURES_SCROLL) {
			if(playerScrollContainer.activeSelf)
			{
				playerScrollContainer.SetActive(false);
			}
			fixtureScrollContainer.SetActive(true);
		} else if (scrollType == SCROLL_TYPE.PLAYER_SCROLL) {
			if(fixtureScrollContainer.activeSelf)
			{
				fixtureScrollContainer.SetActive(false);
			}
			playerScrollContainer.SetActive(true);
		}
	}
	
	
	
	
	internal bool IsVisible {
		get {
			return isVisiable;
		}
	}
	
	
	internal void Hide () {
		isVisiable = false;
		
		if (scrollType == SCROLL_TYPE.FIXTURES_SCROLL) {
		}  else if (scrollType == SCROLL_TYPE.PLAYER_SCROLL) {
		}
	}
}
