using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos from the ad service: event 1007 when one is ready, 1008 when one was watched to the end.
/// </summary>
public class BGUnityAds
{
	private const string placementId = "rewardedVideo";

	public static BGUnityAds Instance { get; } = new BGUnityAds ();

	public void CacheRewardedVideo ()
	{
		Advertisement.Load (placementId, () => BGEventHandler.Instance.TriggerEvent (this, 1007, null));
	}

	public void ShowRewardedVideo ()
	{
		Advertisement.Show (placementId, completed => {
			if (completed) {
				BGEventHandler.Instance.TriggerEvent (this, 1008, null);
			}
		});
	}
}
