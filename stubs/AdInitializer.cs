// Stand-in for the game's ad service, which is not rebuilt: it only tells that the ad would show.
using UnityEngine;

public static class AdInitializer
{
	public static void ShowStartButtonPressAdd()
	{
		Debug.Log("Ad: the interstitial would show here");
	}
}
