// Stands in for the game's hook into the analytics service, which can't be had here: each event
// is printed with its name in full.
using UnityEngine;

public class FlurryManager : MonoBehaviour
{
	public static FlurryManager FlurryManagerObj;

	void Awake ()
	{
		FlurryManagerObj = this;
		DontDestroyOnLoad (gameObject);
	}

	public void LogCustomEvent (string eventName)
	{
		System.Console.WriteLine ("[analytics] event: " + eventName);
	}
}
