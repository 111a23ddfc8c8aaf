// Stand-in for the Unity engine's Time: Engine runs 60 frames a game second.
namespace UnityEngine;

public static class Time
{
	public static float deltaTime => 1f / 60;

	public static float realtimeSinceStartup { get; internal set; }
}
