/*
 * Plays the game through Scene commands and checks the screen, the saved progress and the printed
 * service lines. Each test gets its own temporary prefs file through PLAYER_PREFS_FILE and
 * captures console output; Start resets Engine, seeds level, line and score in PlayerPrefs, builds
 * a new Scene and lets one second pass. Engine, PlayerPrefs, the Instance objects and Console
 * output are static, so tests run one at a time.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The player's jobs, through the example's scene.
public class GameTests
{
	private readonly StringWriter output = new StringWriter ();
	private Scene scene;

	public GameTests ()
	{
		Environment.SetEnvironmentVariable ("PLAYER_PREFS_FILE", Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json"));
		Console.SetOut (output);
	}

	/// <summary>
	/// A score of float.MinValue gives the creature its full score, as the first test asserts.
	/// </summary>
	private void Start (int level = 0, int path = 0, float score = float.MinValue)
	{
		Engine.Reset ();
		PlayerPrefs.SetInt ("PLAYER_PREFS_LEVEL", level);
		PlayerPrefs.SetInt ("PLAYER_PREFS_LEVEL_PATH", path);
		PlayerPrefs.SetFloat ("PLAYER_PREFS_SCORE", score);
		scene = new Scene ();
		Run ("wait 1");
	}

	private void Run (params string[] commands) => Array.ForEach (commands, scene.Run);

	private void Drain ()
	{
		// Taps the centre until the evolve button shows, at most 2000 taps of six frames each.
		for (int i = 0; i < 2000 && !scene.view.evolveButton.activeInHierarchy; i++) {
			Run ("tap 540 960");
		}
	}

	/// <summary>
	/// Parses the shown text, so this is the rounded-up score.
	/// </summary>
	private int Score => int.Parse (scene.view.scoreText.text);

	private string Creature => scene.view.characterParent.GetChild (0).gameObject.name;

	private static Character Character (int index) => CharacterManager.Instance.GetCharacter (index);

	[Fact]
	public void StartShowsTheSavedCreatureWithItsScore ()
	{
		Start ();
		// At full score the bar is empty; with 7 left the fill is 1 - 7 / Character(3).score, so a
		// score of 20 would give 0.65.
		Assert.Equal (("Creature0(Clone)", Character (0).score, 0f, "x1"), (Creature, Score, scene.view.scoreBar.fillAmount, scene.view.boostText.text));
		Start (3, 0, 7);
		Assert.Equal (("Creature3(Clone)", 7, 1 - 7f / Character (3).score), (Creature, Score, scene.view.scoreBar.fillAmount));
		// A saved score of -1 shows the evolve button at once.
		Start (0, 0, -1);
		Assert.True (scene.view.evolveButton.activeInHierarchy);
	}

	[Fact]
	public void TapDrainsOnePointAndDropsAPieceThatFallsForASecond ()
	{
		Start ();
		// The asserted 2.8125 and 5 equal the stub camera's mapping of this tap: (1080 - 540) × 10
		// / 1920 and (1920 - 960) × 10 / 1920.
		Engine.Frame (new Vector2 (1080, 1920));
		Vector3 piece = scene.dnaParent.GetChild (0).position;
		Assert.Equal ((99, 1, 2.8125f, 5f, 0f), (Score, scene.dnaParent.childCount, piece.x, piece.y, piece.z));
		Run ("wait 1.1");
		Assert.Equal (0, scene.dnaParent.childCount);
		// A tap event raised directly, with no position, still costs a point.
		BGEventHandler.Instance.TriggerEvent (this, 1003, null);
		Run ("wait 1");
		Assert.Equal ((98, 0), (Score, scene.dnaParent.childCount));
	}

	[Fact]
	public void FastTapsClimbTheBoostTiersThenDecay ()
	{
		Start ();
		// Forty taps six frames apart are ten taps a second over four seconds.
		Run ("tap 540 960 40");
		Assert.Matches ("x[345]", scene.view.boostText.text);
		Assert.True (scene.view.dnaAnimation.timeScale >= 3 && Score < 60);
		Run ("wait 1");
		int score = Score;
		Run ("wait 5");
		Assert.Equal ((score, "x1"), (Score, scene.view.boostText.text));
	}

	[Fact]
	public void DrainedCreatureEvolvesAndBothServicesHearIt ()
	{
		Start ();
		Drain ();
		Run ("evolve", "choose 0");
		Assert.Equal (("Creature1(Clone)", Character (1).score, "Jelly"), (Creature, Score, scene.view.shareText.text));
		foreach (string line in new[] { "achievement_level_1: 100", "GameAnalytics level_end 1", "Analytics level_end [level, 1]", "GameAnalytics level_start 1", "Analytics level_start [level, 1]" }) {
			Assert.Contains (line, output.ToString ());
		}
	}

	[Fact]
	public void LevelSixChoiceDecidesTheLine ()
	{
		Start (5, 0, 0);
		Drain ();
		Run ("evolve", "choose 0", "choose 3");
		Assert.Equal (("Creature14(Clone)", Character (14).score), (Creature, Score));
		Assert.Matches ("achievement_level_14(.|\n)*URL opened", output.ToString ());
		Start (5, 0, 0);
		Drain ();
		Run ("evolve", "choose 2");
		Assert.Equal ("Creature10(Clone)", Creature);
		Drain ();
		Run ("evolve", "choose 0");
		Assert.Equal (("Creature11(Clone)", Character (11).score), (Creature, Score));
		Drain ();
		// Evolve is pressed but not confirmed before quit; the fresh scene reads the prefs file
		// again, since Engine.Reset dropped the cached values, and starts at character 12's full
		// score.
		Run ("evolve", "quit");
		Engine.Reset ();
		scene = new Scene ();
		Run ("wait 1");
		Assert.Equal (Character (12).score, Score);
	}

	[Fact]
	public void LastLevelRefillsInsteadOfEvolvingUntilReset ()
	{
		Start (9, 1, 1);
		Assert.True (scene.view.comingSoonPanel.activeInHierarchy);
		Run ("tap 540 960 3");
		Assert.False (scene.view.evolveButton.activeInHierarchy);
		Assert.InRange (Score, Character (9).score - 3, Character (9).score);
		Run ("reset");
		Assert.Equal (("Creature0(Clone)", 100, false), (Creature, Score, scene.view.comingSoonPanel.activeInHierarchy));
	}

	[Fact]
	public void AdBoostDrainsAdBoostPointsATapForTwentySeconds ()
	{
		Start ();
		Assert.True (scene.view.adPanel.activeInHierarchy);
		// The second boost shows no ad, and five boosted taps drain five times adBoost.
		Run ("boost", "tap 540 960 5", "boost");
		Assert.Single (Regex.Matches (output.ToString (), "ad shown"));
		Assert.Equal (100 - 5 * Character (0).adBoost, Score);
		Assert.True (scene.view.adBar.fillAmount < 1);
		Run ("wait 20");
		Assert.False (scene.view.adPanel.activeInHierarchy);
		// The panel stays hidden 49 seconds after the boost and is back by 140.
		Run ("wait 29");
		Assert.False (scene.view.adPanel.activeInHierarchy);
		Run ("wait 91");
		Assert.True (scene.view.adPanel.activeInHierarchy);
	}

	[Fact]
	public void QuitSavesProgressAndEscapeAsksBeforeQuitting ()
	{
		Start (1, 0, 50);
		GameObject toast = Toast.Instance.text.gameObject;
		// The first escape only shows the toast; once it is gone, escape shows it again, and
		// escape while it shows quits, after which level 1 and score 50 come back.
		Run ("esc");
		Assert.True (toast.activeInHierarchy);
		Run ("wait 3");
		Assert.False (toast.activeInHierarchy);
		Run ("esc");
		Assert.True (toast.activeInHierarchy && !Engine.quit);
		Run ("esc");
		Assert.True (Engine.quit);
		Engine.Reset ();
		scene = new Scene ();
		Run ("wait 1");
		Assert.Equal (("Creature1(Clone)", 50), (Creature, Score));
	}
}
