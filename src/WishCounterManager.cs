using UnityEngine;

public class WishCounterManager : MonoBehaviour
{
	public static  WishCounterManager Instance;
    // Use this for initialization
    void Start()
    {
        // Set in Start, so it is still null during other scripts' Awake.
        Instance = this;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
