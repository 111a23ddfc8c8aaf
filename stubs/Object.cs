// Stand-in for the Unity engine's Object: the prefabs here are blank, so a copy is a new object of the same name.
namespace UnityEngine;

public class Object
{
	public string name;

	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = new GameObject (original.name + "(Clone)");
		copy.transform.position = position;
		return copy;
	}

	public static void Destroy (Object obj)
	{
		GameObject gameObject = (GameObject)obj;
		gameObject.transform.SetParent (null, true);
		Engine.behaviours.RemoveAll (behaviour => behaviour.gameObject == gameObject);
	}
}
