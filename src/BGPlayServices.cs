using UnityEngine;

/// <summary>
/// Play Games through Unity's Social API: an achievement for each character reached, and the store page to rate the
/// game.
/// </summary>
public class BGPlayServices
{
	public static BGPlayServices Instance { get; } = new BGPlayServices ();

	public void UnlockAchievementByLevel (int level)
	{
		Social.ReportProgress ("achievement_level_" + level, 100);
	}

	public void RateUs ()
	{
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}
}
