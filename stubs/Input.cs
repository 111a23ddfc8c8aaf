// Stand-in for the Unity engine's Input: the tap and the key that Engine.Frame is handed are down for that frame.
namespace UnityEngine;

public static class Input
{
	internal static Vector2? tap;
	internal static KeyCode? key;

	public static Vector3 mousePosition => tap ?? default (Vector2);

	public static bool GetMouseButtonDown (int button) => button == 0 && tap != null;

	public static bool GetKeyDown (KeyCode code) => key == code;
}

public enum KeyCode
{
	Escape
}
