// Stands in for the game's hook into the Unity Ads network, which can't be had here: a request to
// show an ad prints a line.
using UnityEngine;

public class UnityAdsManager : MonoBehaviour
{
	public static UnityAdsManager UnityAdsManagerRef;
	public static bool isShowAdRequired;

	void Awake ()
	{
		UnityAdsManagerRef = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowIntertialAds ()
	{
		System.Console.WriteLine ("[ads] Unity Ads interstitial asked for");
	}
}
