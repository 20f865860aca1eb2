// Stand-in for the ConsoliAds ad SDK: shows no ad, only logs each call.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	public void HideBanner ()
	{
		Debug.Log ("ConsoliAds: HideBanner");
	}

	public void ShowInterstitial (int sceneIndex)
	{
		Debug.Log ("ConsoliAds: ShowInterstitial " + sceneIndex);
	}
}
