/*
 * Holds a SelectedPlayerTabHandler reference and checks it for null each time the object is
 * enabled.
 */
using UnityEngine;


public class PlayerChildHandler : MonoBehaviour {

    public SelectedPlayerTabHandler sptObj; 

    private void OnEnable()
    {
        if (sptObj != null)
        {

        }
    }
}
