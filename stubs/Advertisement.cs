// Stand-in for the rewarded-ad service (Unity Ads): no ads can be had here, so a video is ready as soon as it is
// asked for, and a shown one is watched to the end.
using System;

namespace UnityEngine.Advertisements;

public static class Advertisement
{
	public static void Load (string placementId, Action loaded)
	{
		loaded ();
	}

	public static void Show (string placementId, Action<bool> finished)
	{
		Console.WriteLine ("ad shown: " + placementId);
		finished (true);
	}
}
