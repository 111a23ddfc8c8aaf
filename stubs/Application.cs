// Stand-in for the Unity engine's Application: quitting ends the example's run; an opened URL is printed.
namespace UnityEngine;

public static class Application
{
	public static string identifier = "com.example.clicker";

	public static void Quit ()
	{
		Engine.Quit ();
	}

	public static void OpenURL (string url)
	{
		System.Console.WriteLine ("URL opened: " + url);
	}
}
