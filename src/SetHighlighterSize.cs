/*
 * On enable, sets this RectTransform's width to its parent's sizeDelta width while keeping its own
 * height, and does nothing when there is no parent.
 */
using UnityEngine;

public class SetHighlighterSize : MonoBehaviour {

    void OnEnable ()
    {
        if (transform.parent != null)
        {
            RectTransform _highlighter = transform.GetComponent<RectTransform> ();    
            _highlighter.sizeDelta = new Vector2 (transform.parent.GetComponent<RectTransform> ().sizeDelta.x, _highlighter.sizeDelta.y);
        }
	}
}
