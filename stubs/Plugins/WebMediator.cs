// Stands in for the WebMediator native web view plug-in: keeps the loaded URL and the visibility for the host to print.
using UnityEngine;

public class WebMediator : MonoBehaviour
{
	static WebMediator instance;
	static string url;
	static bool visible;

	public static string CurrentUrl { get { return url; } }
	public static bool Visible { get { return visible; } }

	// Creates the persistent "WebMediator" object with a hidden, empty web view, once.
	public static void Install ()
	{
		if (instance)
			return;
		GameObject go = new GameObject ("WebMediator");
		DontDestroyOnLoad (go);
		instance = go.AddComponent<WebMediator> ();
		url = null;
		visible = false;
	}

	public static void LoadUrl (string newUrl)
	{
		url = newUrl;
	}

	public static void SetMargin (int l, int t, int r, int b)
	{
	}

	public static void Show ()
	{
		visible = true;
	}

	public static void Hide ()
	{
		visible = false;
	}
}
