/*
 * Builds the game's objects in code, hands GameView, GameController, EvolutionView and Toast their
 * parts, then turns text commands into input and frames and reports the result as one line. Every
 * Text, Image and SkeletonAnimation made through Add is recorded in shown, and Screen lists those
 * that are active in the hierarchy. Run advances Engine by frames after the input, so a command's
 * effects are in place when Screen is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as Unity's scene file would hold it, the player's commands on it and what its screen shows.
/// </summary>
public class Scene
{
	public readonly GameView view;
	public readonly EvolutionView evolution;
	public readonly Transform dnaParent;
	private readonly GameObject adButton;
	private readonly GameObject resetButton;
	private readonly List<Component> shown = new List<Component> ();

	public Scene ()
	{
		// Created first, so its Awake, which AddComponent runs at once, sets
		// BGEventHandler.Instance before any other component is added.
		new GameObject ("events").AddComponent<BGEventHandler> ();
		Camera camera = new GameObject ("camera").AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 0, -10);

		view = new GameObject ("view").AddComponent<GameView> ();
		Transform root = view.transform;
		// A plain transform, not made through Add, so Screen reports its first child as the
		// creature rather than through shown.
		view.characterParent = new GameObject ("creatures").transform;
		view.characterParent.SetParent (root, false);
		view.scoreText = Add<Text> ("score", root);
		view.scoreBar = Add<Image> ("scoreBar", root);
		view.boostText = Add<Text> ("boost", root);
		view.boostBar = Add<Image> ("boostBar", root);
		view.dnaAnimation = Add<SkeletonAnimation> ("dna", root);
		view.dnaAnimation.state.SetAnimation (0, "animation_dna_idle", true);
		view.adBoostText = Add<Text> ("ad", root);
		// The panel is the ad text's own object, so hiding it also hides the adTime bar and the
		// boost button below it.
		view.adPanel = view.adBoostText.gameObject;
		view.adBar = Add<Image> ("adTime", view.adPanel.transform);
		adButton = Label ("button", "boost", view.adPanel);
		view.evolveButton = Label ("button", "evolve", view.gameObject, false);
		view.comingSoonPanel = Label ("comingSoon", "Coming soon", view.gameObject, false);
		// The reset button sits inside the coming-soon panel, so the reset command does nothing
		// until that panel is shown.
		resetButton = Label ("button", "reset", view.comingSoonPanel);
		view.shareText = Add<Text> ("share", root);
		view.sharePanel = view.shareText.gameObject;
		view.sharePanel.SetActive (false);

		GameController controller = new GameObject ("game").AddComponent<GameController> ();
		controller.gameView = view;
		dnaParent = controller.dnaParent = new GameObject ("dnaPieces").transform;
		controller.mainCamera = camera;
		controller.dnaBone = new GameObject ("dnaPiece");
		controller.smokeAnim = Add<SkeletonAnimation> ("smoke", null);

		evolution = new GameObject ("evolution").AddComponent<EvolutionView> ();
		evolution.panel = Label ("evolution", "Evolution", evolution.gameObject, false);
		// One label stands for the three line buttons; choose 1, 2 and 3 all press it.
		evolution.choice = Label ("button", "line 1 / line 2 / line 3", evolution.panel);
		evolution.goOn = Label ("button", "go on", evolution.panel);

		Toast toast = new GameObject ("toast").AddComponent<Toast> ();
		toast.text = Add<Text> ("toast", toast.transform);
		toast.text.gameObject.SetActive (false);
	}

	private T Add<T> (string name, Transform parent) where T : Component, new ()
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.SetParent (parent, false);
		T component = gameObject.AddComponent<T> ();
		shown.Add (component);
		return component;
	}

	private GameObject Label (string name, string text, GameObject parent, bool active = true)
	{
		Text label = Add<Text> (name, parent.transform);
		label.text = text;
		label.gameObject.SetActive (active);
		return label.gameObject;
	}

	/// <summary>Runs one command of the README's table; each runs at least one frame.</summary>
	public void Run (string command)
	{
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Reads the word at index as an int, or gives fallback when the command is shorter; a word
		// that is not a number throws.
		int Number (int index, int fallback) => words.Length > index ? int.Parse (words[index]) : fallback;
		int frames = 1;
		switch (words.FirstOrDefault ()) {
		case "tap":
			// Each tap gets its own frame and then five empty ones, so tap 540 960 40 runs 240
			// frames, four seconds at 60 frames a second.
			for (int i = 0; i < Number (3, 1); i++) {
				Engine.Frame (new Vector2 (Number (1, 0), Number (2, 0)));
				Frames (5);
			}
			return;
		case "wait":
			// Seconds become frames at 60 a second, rounded, at least one: wait 1.1 runs 66 frames
			// and wait 0 runs 1.
			frames = Math.Max (1, (int)Math.Round (float.Parse (words[1]) * 60));
			break;
		case "esc":
			Engine.Frame (null, KeyCode.Escape);
			return;
		case "evolve":
			Press (view.evolveButton, view.OnEvolveButton);
			break;
		case "choose":
			int line = Number (1, 0);
			Press (line == 0 ? evolution.goOn : evolution.choice, () => evolution.OnChoose (line));
			break;
		case "boost":
			Press (adButton, view.OnAdBoostButton);
			break;
		case "reset":
			Press (resetButton, view.OnResetButton);
			break;
		case "pause":
		case "resume":
			Engine.Pause (words[0] == "pause");
			break;
		case "quit":
			Engine.Quit ();
			break;
		}
		// An empty or unknown command matches no case and still runs one frame.
		Frames (frames);
	}

	private static void Frames (int count)
	{
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
		}
	}

	private static void Press (GameObject button, Action onClick)
	{
		if (button.activeInHierarchy) {
			onClick ();
		}
	}

	/// <summary>One line: the creature, each shown text, bar and animation, and how many DNA pieces are falling.</summary>
	public string Screen ()
	{
		List<string> parts = new List<string> ();
		if (view.characterParent.gameObject.activeInHierarchy && view.characterParent.childCount > 0) {
			parts.Add ("creature=" + view.characterParent.GetChild (0).gameObject.name);
		}
		foreach (Component component in shown.Where (component => component.gameObject.activeInHierarchy)) {
			// Texts give their text, images their fill with two decimals, animations their name
			// and speed, such as dna=animation_dna_idle x1, in the order Add made them.
			parts.Add (component.gameObject.name + "=" + component switch {
				Text text => text.text,
				Image image => image.fillAmount.ToString ("0.00"),
				SkeletonAnimation animation => animation.state.current + " x" + animation.timeScale,
				_ => ""
			});
		}
		parts.Add ("dnaFalling=" + dnaParent.childCount);
		return string.Join (" | ", parts);
	}
}
