// Stand-in for the Unity engine's Transform: a world position and rotation, a parent and children.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;
	private readonly List<Transform> children = new List<Transform> ();

	public Transform parent { get; private set; }

	public int childCount => children.Count;

	public Transform GetChild (int index) => children[index];

	public void SetParent (Transform newParent, bool worldPositionStays)
	{
		parent?.children.Remove (this);
		if (!worldPositionStays && newParent != null) {
			position += newParent.position;
		}
		parent = newParent;
		newParent?.children.Add (this);
	}
}
