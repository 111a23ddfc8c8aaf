// Stand-in for the Unity player loop: the example, in Unity's place, runs frames, pauses, resumes and quits through it.
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace UnityEngine;

public static class Engine
{
	internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
	private static List<IEnumerator> coroutines = new List<IEnumerator> ();

	public static bool quit { get; private set; }

	// Clears the scene and the engine's state, so that a new scene starts fresh.
	public static void Reset ()
	{
		behaviours.Clear ();
		coroutines.Clear ();
		DOTween.tweens.Clear ();
		Time.realtimeSinceStartup = 0;
		quit = false;
		PlayerPrefs.Clear ();
	}

	internal static void Add (MonoBehaviour behaviour)
	{
		behaviours.Add (behaviour);
		behaviour.Call ("Awake");
	}

	internal static void StartCoroutine (IEnumerator routine)
	{
		if (routine.MoveNext ()) {
			coroutines.Add (routine);
		}
	}

	public static void Frame (Vector2? tap = null, KeyCode? key = null)
	{
		if (quit) {
			return;
		}
		Input.tap = tap;
		Input.key = key;
		List<MonoBehaviour> active = behaviours.FindAll (behaviour => behaviour.gameObject.activeInHierarchy);
		foreach (MonoBehaviour behaviour in active) {
			if (!behaviour.started) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
		}
		foreach (MonoBehaviour behaviour in active) {
			if (!quit) {
				behaviour.Call ("Update");
			}
		}
		DOTween.Update (Time.deltaTime);
		// Every waiting coroutine steps once a frame, whatever it yielded, unlike Unity, where a
		// yield such as WaitForSeconds delays it.
		List<IEnumerator> waiting = coroutines;
		coroutines = new List<IEnumerator> ();
		waiting.ForEach (StartCoroutine);
		Time.realtimeSinceStartup += Time.deltaTime;
		Input.tap = null;
		Input.key = null;
	}

	public static void Pause (bool paused)
	{
		foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
			behaviour.Call ("OnApplicationPause", paused);
		}
	}

	public static void Quit ()
	{
		if (!quit) {
			quit = true;
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				behaviour.Call ("OnApplicationQuit");
			}
		}
	}
}
