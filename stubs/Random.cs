// Stand-in for the Unity engine's Random.
namespace UnityEngine;

public static class Random
{
	private static readonly System.Random random = new System.Random ();

	public static int Range (int min, int max) => random.Next (min, max);

	/// <summary>
	/// The max is never returned here; Unity's float Range can return it.
	/// </summary>
	public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
}
