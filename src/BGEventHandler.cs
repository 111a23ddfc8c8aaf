using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands each event to every listener subscribed to its id. It lives in the scene, so a new scene starts with no
/// listeners.
/// </summary>
public class BGEventHandler : MonoBehaviour
{
	private readonly Dictionary<int, List<IBGEventListener>> listeners = new Dictionary<int, List<IBGEventListener>> ();

	public static BGEventHandler Instance { get; private set; }

	private void Awake ()
	{
		Instance = this;
	}

	public void Subscribe (IBGEventListener listener, int id)
	{
		if (!listeners.ContainsKey (id)) {
			listeners[id] = new List<IBGEventListener> ();
		}
		listeners[id].Add (listener);
	}

	public void TriggerEvent (object sender, int id, object data)
	{
		if (listeners.TryGetValue (id, out List<IBGEventListener> subscribed)) {
			BGEvent e = new BGEvent { id = id, data = data, sender = sender };
			foreach (IBGEventListener listener in subscribed.ToArray ()) {
				listener.OnEvent (e);
			}
		}
	}
}
