/*
 * Flips a two-state toggle on each ToggleState call. Going active turns the team text blue, shows
 * the active icon and opens the popup; going inactive reverses all three.
 */
using UnityEngine;

public class CustomToggleCntrl : MonoBehaviour {

	public GameObject popupContainer;
	public UnityEngine.UI.Text team;
	public UnityEngine.UI.Image img;
	
	/// <summary>
	/// Starts false, so the first ToggleState call takes the active branch.
	/// </summary>
	internal bool isActive = false;

	Color activeColor   = Color.blue;
    Color inActiveColor = new Color (61f/255f,27f/255f,0,1);

	public void ToggleState()
	{
		if (!isActive)
		{

            team.color = activeColor;
            img.sprite = IconLoader.instance.toggleActive;
			popupContainer.SetActive (true);
		}
		else 
		{
            team.color = inActiveColor;
            img.sprite = IconLoader.instance.toggleInActive;
			popupContainer.SetActive (false);
		}
		isActive = !isActive;
	}

}
