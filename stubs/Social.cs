// Stand-in for the Unity engine's Social API (Play Games behind it): a reported achievement is printed.
namespace UnityEngine;

public static class Social
{
	public static void ReportProgress (string achievementID, double progress)
	{
		System.Console.WriteLine ($"achievement {achievementID}: {progress}");
	}
}
