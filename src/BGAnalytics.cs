/*
 * Each method sends one custom event through Send, with a single key and value in its data; the
 * methods differ only in event name, key and value type. Instance is the one shared object callers
 * use.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Hands the game's events on to Unity Analytics as custom events with their values.
/// </summary>
public class BGAnalytics
{
	public static BGAnalytics Instance { get; } = new BGAnalytics ();

	public void LevelStart (int level)
	{
		Send ("level_start", "level", level);
	}

	public void LevelEnd (int level)
	{
		Send ("level_end", "level", level);
	}

	public void LogBoostClick (int level)
	{
		Send ("boost_click", "level", level);
	}

	public void LogAdsShow (int level)
	{
		Send ("ads_show", "level", level);
	}

	public void LogAdsComplete (int level)
	{
		Send ("ads_complete", "level", level);
	}

	public void LogSelectAnimal (string animalName)
	{
		Send ("select_animal", "animal", animalName);
	}

	public void LogFinishGame (float playedTime)
	{
		Send ("finish_game", "played_time", playedTime);
	}

	public void LogTapCount (int tapCount)
	{
		Send ("tap_count", "tap_count", tapCount);
	}

	private void Send (string eventName, string key, object value)
	{
		// The value is taken as object, so ints, floats and strings go through the same
		// dictionary.
		Analytics.CustomEvent (eventName, new Dictionary<string, object> { { key, value } });
	}
}
