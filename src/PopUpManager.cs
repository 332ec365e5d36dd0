using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's message popup. OK hides it and runs the callback given to Show once.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public static PopUpManager instance;

    public GameObject popup;
    public Text titleText;
    public Text messageText;

    CallBack onOk;

    void Awake()
    {
        instance = this;
    }

    internal void Show(string title, string message, CallBack _onOk = null)
    {
        titleText.text = title;
        messageText.text = message;
        onOk = _onOk;
        popup.SetActive(true);
    }

    public void OkBtn_Click()
    {
        popup.SetActive(false);
        CallBack callBack = onOk;
        onOk = null;
        if (callBack != null)
            callBack();
    }
}
