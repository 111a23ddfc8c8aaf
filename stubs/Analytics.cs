// Stand-in for Unity Analytics: each custom event is printed with its values.
using System.Collections.Generic;

namespace UnityEngine.Analytics;

public static class Analytics
{
	public static void CustomEvent (string customEventName, IDictionary<string, object> eventData)
	{
		System.Console.WriteLine ($"Analytics {customEventName} {string.Join (", ", eventData)}");
	}
}
