// Stand-in for the Unity engine's Vector2, Vector3 and Quaternion; the Quaternion keeps the Euler angles it is given.
namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2 (float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
}

public struct Vector3
{
	public float x, y, z;

	public Vector3 (float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a * (1 - t) + b * t;

	public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
}

public struct Quaternion
{
	public Vector3 eulerAngles;

	public static Quaternion identity => default;
}
