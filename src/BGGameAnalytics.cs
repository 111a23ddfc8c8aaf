/*
 * Each method sends one design event whose value is the level, count or played time; only animal
 * selection builds its name at run time, appending the animal after a colon with a value of 1.
 */
using GameAnalyticsSDK;

/// <summary>
/// Hands the game's events on to GameAnalytics as design events with their values.
/// </summary>
public class BGGameAnalytics
{
	public static BGGameAnalytics Instance { get; } = new BGGameAnalytics ();

	public void LevelStart (int level)
	{
		GameAnalytics.NewDesignEvent ("level_start", level);
	}

	public void LevelEnd (int level)
	{
		GameAnalytics.NewDesignEvent ("level_end", level);
	}

	public void LogBoostClick (int level)
	{
		GameAnalytics.NewDesignEvent ("boost_click", level);
	}

	public void LogAdsShow (int level)
	{
		GameAnalytics.NewDesignEvent ("ads_show", level);
	}

	public void LogAdsComplete (int level)
	{
		GameAnalytics.NewDesignEvent ("ads_complete", level);
	}

	public void LogSelectAnimal (string animalName)
	{
		// The animal's name becomes part of the event id, so each animal gets its own event, such
		// as select_animal:Cat with 1.
		GameAnalytics.NewDesignEvent ("select_animal:" + animalName, 1);
	}

	public void LogFinishGame (float playedTime)
	{
		GameAnalytics.NewDesignEvent ("finish_game", playedTime);
	}

	public void LogTapCount (int tapCount)
	{
		GameAnalytics.NewDesignEvent ("tap_count", tapCount);
	}
}
