// Stand-in for the Unity engine's Camera: an orthographic camera over a phone-sized screen.
namespace UnityEngine;

public class Camera : Component
{
	public float orthographicSize = 5;
	public int pixelWidth = 1080;
	public int pixelHeight = 1920;

	public Vector3 ScreenToWorldPoint (Vector3 position)
	{
		float unit = orthographicSize * 2 / pixelHeight;
		return transform.position + new Vector3 ((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, position.z);
	}
}
