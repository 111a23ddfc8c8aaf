// Stand-in for the Unity engine's PlayerPrefs: kept in the JSON file that PLAYER_PREFS_FILE names (playerprefs.json by default).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
	private static Dictionary<string, float> values;

	private static string FilePath => Environment.GetEnvironmentVariable ("PLAYER_PREFS_FILE") ?? "playerprefs.json";

	private static Dictionary<string, float> Values => values ??= File.Exists (FilePath)
		? JsonSerializer.Deserialize<Dictionary<string, float>> (File.ReadAllText (FilePath))
		: new Dictionary<string, float> ();

	internal static void Clear ()
	{
		values = null;
	}

	public static int GetInt (string key, int defaultValue) => Values.TryGetValue (key, out float value) ? (int)value : defaultValue;

	public static float GetFloat (string key, float defaultValue) => Values.TryGetValue (key, out float value) ? value : defaultValue;

	public static void SetInt (string key, int value)
	{
		Values[key] = value;
	}

	public static void SetFloat (string key, float value)
	{
		Values[key] = value;
	}

	/// <summary>
	/// Only Save writes the file; Unity also writes its prefs on quit, and this stub does not.
	/// </summary>
	public static void Save ()
	{
		File.WriteAllText (FilePath, JsonSerializer.Serialize (Values));
	}
}
