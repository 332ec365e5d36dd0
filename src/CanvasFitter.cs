/*
 * On Awake, sizes the attached Canvas's RectTransform to whatever UIScreenController.GetCanvasSize
 * returns, and does nothing if there is no Canvas.
 */
using UnityEngine;

public class CanvasFitter : MonoBehaviour 
{
	Canvas canvas;
	void Awake()
	{
		canvas = GetComponent<Canvas> ();

		if (canvas == null) 
		{
			return;
		}

		canvas.GetComponent<RectTransform>().sizeDelta = UIScreenController.GetCanvasSize ();

	}

	void Start () {
		
	}
}
