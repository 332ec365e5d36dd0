/*
 * Holds references for one scorecard row's result, place and date texts, two score texts and two
 * team icon renderers.
 */
using UnityEngine;

public class SCTabHandler : MonoBehaviour {
    public SpriteText resultT;
    public SpriteText placeT;
    public SpriteText dateT;
    public SpriteText scoreT1;
    public SpriteText scoreT2;
    public SpriteRenderer teamIcon1;
    public SpriteRenderer teamIcon2;

    void Start () {
	
	}
	
	void Update () {
	
	}
}
