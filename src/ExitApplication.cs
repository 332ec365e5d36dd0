/*
 * Gives UI a public method that closes the running application.
 */
using UnityEngine;

//script to quit app
public class ExitApplication : MonoBehaviour
{
    public GameObject exitPanel;

    private void Update()
    {
    }

    public void QuitApplication()
    {
        Application.Quit();
    }
}
