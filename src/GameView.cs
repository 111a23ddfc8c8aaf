/*
 * The Render, Show and Hide methods only set texts, fill amounts, speeds and active flags on the
 * fields the scene wires in; the only state kept is the current creature object and a running
 * shake. Input goes the other way: Update and the three button handlers raise events on
 * BGEventHandler.Instance, which must exist when they run.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Renders what GameController tells it and sends the player's input as events: screen taps as 1003 with their
/// position, the evolve button as 1004, the ad boost button as 1005, the reset button as 1006.
/// </summary>
public class GameView : MonoBehaviour
{
	public Text scoreText;
	public Image scoreBar;
	public Text boostText;
	public Image boostBar;
	public Text adBoostText;
	public GameObject adPanel;
	public Image adBar;
	public SkeletonAnimation dnaAnimation;
	public Transform characterParent;
	public GameObject evolveButton;
	public GameObject comingSoonPanel;
	public GameObject sharePanel;
	public Text shareText;

	private GameObject character;
	private Tweener shake;

	private void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			// Input.mousePosition is a Vector3; the cast keeps x and y, and listeners get that
			// boxed Vector2 as the event data.
			BGEventHandler.Instance.TriggerEvent (this, 1003, (Vector2)Input.mousePosition);
		}
	}

	public void RenderScore (float score)
	{
		// Rounds up before converting, so a score of 98.2 shows 99.
		scoreText.text = ((int)System.Math.Ceiling (score)).ToString ();
	}

	public void RenderScoreBar (float fillAmount)
	{
		scoreBar.fillAmount = fillAmount;
	}

	public void RenderBoost (int boostValue, float fillAmount)
	{
		boostText.text = "x" + boostValue;
		boostBar.fillAmount = fillAmount;
	}

	public void RenderBoostAd (int boostValue)
	{
		adBoostText.text = "x" + boostValue;
	}

	public void ShowAdBoost (int boostValue)
	{
		RenderBoostAd (boostValue);
		adPanel.SetActive (true);
	}

	public void RenderAdBoost (float fillAmount)
	{
		adBar.fillAmount = fillAmount;
	}

	public void HideAdBoost ()
	{
		adPanel.SetActive (false);
	}

	public void ChangeAnimationSpeedDNA (float speed)
	{
		dnaAnimation.timeScale = speed;
	}

	public void RefreshCharacter (GameObject prefab)
	{
		// The old creature is destroyed before the copy is made at characterParent's position and
		// parented keeping that world position.
		if (character != null) {
			Destroy (character);
		}
		character = Instantiate (prefab, characterParent.position, Quaternion.identity);
		character.transform.SetParent (characterParent, true);
	}

	public void ShakeCharacter ()
	{
		// Only one shake runs at a time: OnComplete clears the field, so taps within its 0.2
		// seconds start no new shake.
		if (shake == null) {
			shake = characterParent.DOShakePosition (0.2f, 0.1f).OnComplete (() => shake = null);
		}
	}

	public void RenderEvolution ()
	{
		evolveButton.SetActive (true);
	}

	public void Hide ()
	{
		gameObject.SetActive (false);
	}

	public void Show ()
	{
		gameObject.SetActive (true);
	}

	public void ShowComingSoon ()
	{
		comingSoonPanel.SetActive (true);
	}

	public void HideComingSoon ()
	{
		comingSoonPanel.SetActive (false);
	}

	public void ShowShare (string characterName)
	{
		shareText.text = characterName;
		sharePanel.SetActive (true);
	}

	public void OnEvolveButton ()
	{
		// Hidden before raising 1004, so a second press cannot raise it again until
		// RenderEvolution shows the button.
		evolveButton.SetActive (false);
		BGEventHandler.Instance.TriggerEvent (this, 1004, null);
	}

	public void OnAdBoostButton ()
	{
		BGEventHandler.Instance.TriggerEvent (this, 1005, null);
	}

	public void OnResetButton ()
	{
		BGEventHandler.Instance.TriggerEvent (this, 1006, null);
	}
}
