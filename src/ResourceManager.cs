/*
 * Loads a prefab by its Resources path, giving null when none is there.
 */
using UnityEngine;

public class ResourceManager
{
	public static ResourceManager Instance { get; } = new ResourceManager ();

	public GameObject GetPrefab (string name)
	{
		return Resources.Load<GameObject> (name);
	}
}
