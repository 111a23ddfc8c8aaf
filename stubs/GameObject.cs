// Stand-in for the Unity engine's GameObject.
namespace UnityEngine;

public class GameObject : Object
{
	public readonly Transform transform;
	private bool active = true;

	public GameObject (string name)
	{
		this.name = name;
		transform = new Transform { gameObject = this };
	}

	public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public void SetActive (bool value)
	{
		// No OnEnable or OnDisable runs here, unlike Unity's SetActive.
		active = value;
	}

	public T AddComponent<T> () where T : Component, new ()
	{
		T component = new T { gameObject = this };
		if (component is MonoBehaviour behaviour) {
			Engine.Add (behaviour);
		}
		return component;
	}
}
