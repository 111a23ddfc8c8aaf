/*
 * ShowText sets and shows the text and restarts the countdown; Update runs it down by each frame's
 * time and hides the text at zero, so a call meanwhile replaces the text and restarts the wait.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a short text for two seconds.
/// </summary>
public class Toast : MonoBehaviour
{
	public Text text;

	private float duration;

	public static Toast Instance { get; private set; }

	private void Awake ()
	{
		Instance = this;
	}

	public void ShowText (string message)
	{
		text.text = message;
		text.gameObject.SetActive (true);
		duration = 2;
	}

	private void Update ()
	{
		if (duration > 0) {
			duration -= Time.deltaTime;
			if (duration <= 0) {
				text.gameObject.SetActive (false);
			}
		}
	}
}
