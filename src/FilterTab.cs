/*
 * Sets up one fixtures filter tab according to its filter type. A TEAM tab shows an image that
 * ImageContainer looks up by name and moves the label to x = -4.358. A VENUE tab hides the image,
 * shows the name as text and moves the label to x = -5.85.
 */
using UnityEngine;


public class FilterTab : MonoBehaviour 
{
	public FixturesManager.FilterType filterType;
	public SpriteRenderer sprite;

	public SpriteText text;


    void Start ()
    {
		
	}

	/// <summary>
	/// Any other filter type only stores the type and leaves visibility and position as they were.
	/// </summary>
	internal void Init(FixturesManager.FilterType _filterType, string _name)
	{
		filterType = _filterType;

		if (filterType == FixturesManager.FilterType.TEAM) 
		{
			// The TEAM branch shows the label but does not change its text.
			text.gameObject.SetActive (true);

			sprite.sprite = ImageContainer.instance.GetImg (_name);
			sprite.gameObject.SetActive (true);

			// Only x changes; y and z are copied from the current local position.
			text.transform.localPosition = new Vector3 (-4.358f, text.transform.localPosition.y, text.transform.localPosition.z);
		}

		if (filterType == FixturesManager.FilterType.VENUE) 
		{
			sprite.gameObject.SetActive (false);

			text.Text = _name;
			text.gameObject.SetActive (true);

			text.transform.localPosition = new Vector3 (-5.85f, text.transform.localPosition.y, text.transform.localPosition.z);
		}
	}

}
