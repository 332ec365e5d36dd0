/*
 * Forwards a home-panel tab click to PlayerUIController with the index stored by
 * SetHomeContentIndex. That setter must run before any click, because the controller reference
 * starts null.
 */
using UnityEngine;

public class HorizontalTabHandler : MonoBehaviour 
{
    private int playerSelIndex;
    private int homePanelIndex;
	private int playerDetailIndex;

	private PlayerUIController playerUIController;

	internal void SetHomeContentIndex(int _index, PlayerUIController _playerUIController)
	{
		homePanelIndex = _index;
		playerUIController = _playerUIController;
	}

    public void HomePanelSel_Click()
    {
        playerUIController.SetItemsOnHomeTypeSelClick(homePanelIndex);
    }
}
