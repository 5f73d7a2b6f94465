// Stands in for the game's hook into the ad networks, which can't be had here: no interstitial is
// ever loaded, and a request to show one prints a line.
using UnityEngine;

public class Advertisment : MonoBehaviour
{
	public static Advertisment AdvertismentManagerRef;

	void Awake ()
	{
		AdvertismentManagerRef = this;
		DontDestroyOnLoad (gameObject);
	}

	public bool isInterstitialsLoaded ()
	{
		return false;
	}

	public void ShowInterstitialAd ()
	{
		System.Console.WriteLine ("[ads] interstitial ad asked for");
	}
}
