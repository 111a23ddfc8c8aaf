// Stand-in for the Unity engine's MonoBehaviour: Engine calls its messages (Awake, Start, Update, ...) by name and
// resumes every coroutine waiting for the end of the frame there.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Component
{
	internal bool started;

	public void StartCoroutine (IEnumerator routine)
	{
		Engine.StartCoroutine (routine);
	}

	internal void Call (string message, params object[] args)
	{
		GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
	}
}

public class WaitForEndOfFrame
{
}
