/*
 * Static switch that shows or hides a loading indicator through the loader interface, tracking
 * state so repeated calls in the same direction do nothing.
 */
using UnityEngine;

public class LoaderManager : MonoBehaviour
{

    public static IErrorMsgNLoader loader;

    private static bool isEnable = false;

    public static bool IsEnable
    {
        get
        {
            return isEnable;
        }
    }

    /// <summary>
    /// Calls don't nest: two ShowLoader calls followed by one HideLoader hide it. isEnable flips
    /// even when loader is null.
    /// </summary>
    public static void ShowLoader()
    {
        Debug.Log("ShowLoader");
        if (!isEnable)
        {
            isEnable = true;
            if (loader != null)
            {
                loader.ShowLoader();
            }
            else
            {
                Debug.LogError("IErrorMsgNLoader is null");
            }
        }
    }
    public static void HideLoader()
    {
        Debug.Log("HideLoader");
        if (isEnable)
        {
            isEnable = false;
            if (loader != null)
            {
                loader.HideLoader();
            }
            else
            {
                Debug.LogError("IErrorMsgNLoader is null");
            }
        }
    }

}
