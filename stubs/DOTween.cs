// Stand-in for DOTween: a tween applies its progress (0 to 1) each frame over its duration, then calls OnComplete;
// Engine advances the running tweens every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public static class DOTween
{
	internal static readonly List<Tweener> tweens = new List<Tweener> ();

	/// <summary>
	/// The settings are ignored here, while DOTween's Init applies them.
	/// </summary>
	public static void Init (bool? recycleAllByDefault, bool? useSafeMode, LogBehaviour? logBehaviour)
	{
	}

	internal static void Update (float deltaTime)
	{
		foreach (Tweener tween in tweens.ToArray ()) {
			tween.Tick (deltaTime);
		}
	}
}

public enum LogBehaviour
{
	ErrorsOnly
}

public class Tweener
{
	private readonly float duration;
	private readonly Action<float> apply;
	private Action onComplete;
	private float elapsed;

	public Tweener (float duration, Action<float> apply)
	{
		this.duration = duration;
		this.apply = apply;
		DOTween.tweens.Add (this);
	}

	public Tweener OnComplete (Action action)
	{
		onComplete = action;
		return this;
	}

	internal void Tick (float deltaTime)
	{
		elapsed += deltaTime;
		float progress = Math.Min (1, elapsed / duration);
		apply (progress);
		if (progress >= 1) {
			DOTween.tweens.Remove (this);
			onComplete?.Invoke ();
		}
	}
}

public static class ShortcutExtensions
{
	/// <summary>
	/// Snapping is ignored here, while DOTween snaps the values to integers when it is true.
	/// </summary>
	public static Tweener DOMove (this Transform target, Vector3 endValue, float duration, bool snapping = false)
	{
		Vector3 start = target.position;
		return new Tweener (duration, progress => target.position = Vector3.Lerp (start, endValue, progress));
	}

	public static Tweener DORotate (this Transform target, Vector3 endValue, float duration)
	{
		Vector3 start = target.rotation.eulerAngles;
		return new Tweener (duration, progress => target.rotation = new Quaternion { eulerAngles = Vector3.Lerp (start, endValue, progress) });
	}

	public static Tweener DOShakePosition (this Transform target, float duration, float strength)
	{
		Vector3 start = target.position;
		return new Tweener (duration, progress => target.position = start + new Vector3 (UnityEngine.Random.Range (-strength, strength), UnityEngine.Random.Range (-strength, strength), 0) * (1 - progress));
	}
}
