/*
 * Highlights one button in a row of navigation buttons and dims the rest. Each button needs an
 * Image as child 0 and a Text as child 1; the selected one gets white text and a visible image,
 * the others a fixed colour and a hidden image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MCNavTabHandler : MonoBehaviour
{
    public Button[] mcNavBtns;

    /// <summary>
    /// An index outside the array, such as -1, dims every button.
    /// </summary>
    internal void SetBtnActiveState (int index)
    {
        for (int i = 0; i < mcNavBtns.Length; i++)
        {
            if (i == index)
            {
                SetEnable (mcNavBtns [i]);
            }
            else
            {
                SetDisable (mcNavBtns [i]);
            }
        }
    }

    private void SetEnable (Button button)
    {
        Image img = button.transform.GetChild (0).GetComponent<Image> ();
        Text txt = button.transform.GetChild (1).GetComponent<Text> ();
        txt.color = Color.white;
        img.gameObject.SetActive (true);
    }
    private void SetDisable (Button button)
    {
        Image img = button.transform.GetChild (0).GetComponent<Image> ();
        Text txt = button.transform.GetChild (1).GetComponent<Text> ();
        txt.color = new Color (75.0f/255.0f, 35.0f / 255.0f, 8.0f / 255.0f, 1.0f);
        img.gameObject.SetActive (false);
    }
}
