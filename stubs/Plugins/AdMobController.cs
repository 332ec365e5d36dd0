// Stands in for the AdMob ads plug-in: requesting an interstitial prints it through the engine host instead of showing an ad.
public class AdMobController
{
	public static readonly AdMobController instance = new AdMobController ();

	public void ShowInterstatialAds ()
	{
		UnityEngine.EngineHost.Output?.Invoke ("Ad: interstitial requested");
	}
}
