/*
 * Records every error message in a static list and shows it through the popup interface when one
 * is assigned. Otherwise it logs that the popup is null.
 */
using UnityEngine;
using System.Collections.Generic;
public class ErrorMsgManager : MonoBehaviour
{

    public static IErrorMsgNLoader popup;
    private static List<string> errorMsgList = new List<string>();

    public static void LogError(string msg)
    {

        errorMsgList.Add(msg);
        if (popup != null)
        {
            popup.ShowMessagePopup(msg);
        }
        else
        {
            Debug.LogError("ErrorMsgNLoaderI is null");
        }
    }

}
