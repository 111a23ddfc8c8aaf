// Stand-in for the GameAnalytics SDK: each design event is printed with its value.
namespace GameAnalyticsSDK;

public static class GameAnalytics
{
	public static void NewDesignEvent (string eventName, float eventValue)
	{
		System.Console.WriteLine ($"GameAnalytics {eventName} {eventValue}");
	}
}
