// Stand-in for the Unity engine's Object: the prefabs here are blank, so a copy is a new object of the same name.
namespace UnityEngine;

public class Object
{
	public string name;

	public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
	{
		GameObject copy = new GameObject (original.name + "(Clone)");
		copy.transform.position = position;
		return copy as T;
	}

	public static void Destroy (Object obj)
	{
		GameObject gameObject = (GameObject)obj;
		gameObject.transform.SetParent (null, true);
		Engine.behaviours.RemoveAll (behaviour => behaviour.gameObject == gameObject);
	}
}
