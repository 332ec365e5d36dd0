/*
 * On Start, logs and launches Init. Init waits 0.2 seconds, logs completion, waits another 0.5
 * seconds and logs again, with each step wrapped so exceptions are only logged.
 */
using UnityEngine;
using System.Collections;

public class MATController : MonoBehaviour
{
    string MAT_ADVERTISER_ID = "YOUR_MAT_ADVERTISER_ID";
    string MAT_CONVERSION_KEY = "YOUR_MAT_CONVERSION_KEY";


    string MAT_PACKAGE_NAME = "com.obvezo.rajkotiplapp";


    private void Start()
    {
        Debug.LogError("WOOOOOHOOOO IN MAT SDK");

        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        yield return new WaitForSeconds(0.2f);

        try
        {
            Debug.Log("MAT Init Complete");
        }
        catch
        {
            Debug.Log("Something wrong with MAT sdk");
        }
        yield return new WaitForSeconds(0.5f);
        Debug.Log("MAT Measuring session");
        try
        {
        }
        catch
        {
            Debug.Log("Something wrong with MAT sdk");

        }
    }

    /// <summary>
    /// Unity passes false when the application resumes, so only resumption reaches the try block.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            try
            {
            }
            catch
            {
                Debug.Log("Something wrong with MAT sdk");
            }
        }
    }

}
