/*
 * Runs a tap-to-evolve loop: each tap lowers a remaining score, and when the score drops below
 * zero the controller enters an evolution state until another tap moves it to the next character.
 * Input, ad and level-flow signals arrive as numbered BGEvent ids in OnEvent, which updates shared
 * fields such as score, boostAmount, adDuration and evolution. Update reads those fields every
 * frame to decay the boost meter, drain score at higher tiers and redraw the view. Level, path and
 * score are saved to PlayerPrefs on quit and pause and read back in Awake and on resume, so
 * InitCharacter must run after them to pick the matching character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class GameController : MonoBehaviour, IBGEventListener
{
	/// <summary>
	/// Length in seconds of a rewarded-ad boost, and also the divisor for the ad bar, so 10 seconds
	/// left renders as 0.5.
	/// </summary>
	private const float adDurationConst = 20;

	public GameView gameView;
	public Transform dnaParent;
	public Camera mainCamera;
	public GameObject dnaBone;
	/// <summary>
	/// Smoke effect, hidden in Start and shown when CheckLevel plays its one-shot animation.
	/// </summary>
	public Spine.Unity.SkeletonAnimation smokeAnim;

	private int level;
	/// <summary>
	/// Branch chosen through event 1002: a path of 1, 2 or 3 shifts the character index by 0, 4 or
	/// 8 from level 6 on, and 0 means no branch has been chosen.
	/// </summary>
	private int levelPath;
	/// <summary>
	/// Points left before evolving; taps and high boost tiers subtract from it, so it counts down
	/// from character.score toward zero.
	/// </summary>
	private float score;

	/// <summary>
	/// Seconds left in the 0.5-second window after a tap; while it is positive, boost tiers 2 and
	/// up drain score every frame.
	/// </summary>
	private float clickTime;
	/// <summary>
	/// Boost meter whose integer part picks the tier (0.1 up to 1 is tier 1, 4 and up is tier 5)
	/// and whose fractional part is what RenderBoost shows.
	/// </summary>
	private float boostAmount;
	private int boostValue;
	/// <summary>
	/// Points one tap removes: 1 normally, and character.adBoost while an ad boost runs.
	/// </summary>
	private int clickForce;

	private Character character;
	/// <summary>
	/// True from the frame the score goes negative until event 1002 ends the evolution; taps and
	/// boost handling are ignored while it is set.
	/// </summary>
	private bool evolution;

	/// <summary>
	/// Ad boost seconds remaining: positive while a boost is active, negative for a single frame
	/// after it runs out, and 0 when idle.
	/// </summary>
	private float adDuration;
	private bool nextAd;
	/// <summary>
	/// Countdown before the next rewarded video is cached; nextAd makes the cache call run once per
	/// countdown.
	/// </summary>
	private float nextAdTime;

	private float exitDuration;

	/// <summary>
	/// Taps since start or since the last resume, logged on pause and on quit.
	/// </summary>
	private int tapCount;
	private float playedTime;

    private void Awake ()
    {
		level = PlayerPrefs.GetInt("PLAYER_PREFS_LEVEL", 0);
		levelPath = PlayerPrefs.GetInt("PLAYER_PREFS_LEVEL_PATH", 0);
		// No stored score means "no score yet" (float.MinValue); InitCharacter then fills it from
		// the character's starting score.
		score = PlayerPrefs.GetFloat("PLAYER_PREFS_SCORE", float.MinValue);
		playedTime = PlayerPrefs.GetFloat("PLAYER_PREFS_PLAYED_TIME", 0);
	}

	private void Start ()
	{
		DOTween.Init(true, true, LogBehaviour.ErrorsOnly);

		// ComputeClick and CheckLevel are private and called only from OnEvent, so taps and level
		// changes depend on these subscriptions.
		BGEventHandler.Instance.Subscribe(this, 1001);
		BGEventHandler.Instance.Subscribe(this, 1002);
		BGEventHandler.Instance.Subscribe(this, 1003);
		BGEventHandler.Instance.Subscribe(this, 1004);
		BGEventHandler.Instance.Subscribe(this, 1005);
		BGEventHandler.Instance.Subscribe(this, 1006);
		BGEventHandler.Instance.Subscribe(this, 1007);
		BGEventHandler.Instance.Subscribe(this, 1008);

		// Runs after Awake has loaded level, path and score, so the restored character and the
		// saved score are used.
		InitCharacter ();

		evolution = false;
		smokeAnim.gameObject.SetActive (false);
		clickForce = 1;
		boostAmount = 0.1f;
		boostValue = 1;
		adDuration = 0;
		exitDuration = 0;
		nextAdTime = 0;
		// nextAdTime of 0 with nextAd set makes the first Update request a rewarded-video cache as
		// well.
		nextAd = true;
		tapCount = 0;

		BGUnityAds.Instance.CacheRewardedVideo();
		gameView.HideAdBoost ();
	}

	private void Update ()
	{
		CheckScore ();

		// Three ad states. A boost is counting down, or it has just expired, or it is idle. On
		// expiry the decrement overshoots zero (for example 0.01 minus a 0.016 frame gives
		// -0.006), and that negative value triggers a one-time reset.
		if (adDuration > 0) {
			adDuration -= Time.deltaTime;
			// Refreshed every frame, so each tap during the boost removes character.adBoost
			// points.
			clickForce = character.adBoost;
			HandleAdBoost ();
		} else if (adDuration < 0) {
			boostAmount = 0.1f;
			adDuration = 0;
			gameView.HideAdBoost ();
			AdBoostNext ();
		} else {
			clickForce = 1;
			HandleBoost();
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// The first press arms a 2-second window, and a second press inside that window quits.
			if (exitDuration <= 0) {
				Toast.Instance.ShowText ("Press once again to exit");
				exitDuration = 2;
			} else {
				Application.Quit ();
			}
		}
		if (exitDuration > 0) {
			exitDuration -= Time.deltaTime;
		}

		// When the countdown ends, the cache call runs once, and nextAd stays false until
		// AdBoostNext or event 1002 sets it again.
		if (nextAdTime > 0) {
			nextAdTime -= Time.deltaTime;
		} else if(nextAd) {
			nextAd = false;

			BGUnityAds.Instance.CacheRewardedVideo ();
		}
	}

	private void InitCharacter ()
	{
		// Levels 0 to 5 map straight to a character index. From level 6 on, the index is shifted
		// by path, so level 7 on path 3 uses index 15.
		if (level < 6) {
			character = CharacterManager.Instance.GetCharacter (level);
			gameView.RefreshCharacter (ResourceManager.Instance.GetPrefab (character.prefab));

			BGPlayServices.Instance.UnlockAchievementByLevel (level);
		} else {
			switch (levelPath) {
			case 1:
				character = CharacterManager.Instance.GetCharacter (level);
				gameView.RefreshCharacter (ResourceManager.Instance.GetPrefab (character.prefab));

				BGPlayServices.Instance.UnlockAchievementByLevel (level);
				break;
			case 2:
				character = CharacterManager.Instance.GetCharacter (level + 4);
				gameView.RefreshCharacter (ResourceManager.Instance.GetPrefab (character.prefab));

				BGPlayServices.Instance.UnlockAchievementByLevel (level + 4);
				break;
			case 3:
				character = CharacterManager.Instance.GetCharacter (level + 8);
				gameView.RefreshCharacter (ResourceManager.Instance.GetPrefab (character.prefab));

				BGPlayServices.Instance.UnlockAchievementByLevel (level + 8);
				break;
			// With path 0 the character is left unchanged, such as the one CheckLevel already
			// fetched for the new level.
			default:
				break;
			}
		}

		// float.MinValue is the sentinel for a fresh character, set on first launch and on reset
		// (event 1006), so a saved partial or drained score survives a reload.
		if (score == float.MinValue) {
			score = character.score;
		}

		// The last level shows a notice; on that level CheckScore refills the score instead of
		// starting an evolution.
		if (level == CharacterManager.Instance.GetLevelsCount () - 1) {
			gameView.ShowComingSoon ();
		}
	}

	private void AdBoost ()
	{
		if (!evolution) {
			BGUnityAds.Instance.ShowRewardedVideo ();
		}
	}

	private void AdBoostNext ()
	{
		if (!evolution) {
			nextAd = true;
			// Random.Range with int arguments excludes the maximum, so the delay is a whole number
			// of seconds from 30 to 119.
			nextAdTime = UnityEngine.Random.Range (30, 120);
		}
	}

	private void CheckScore ()
	{
		// Below zero on any level but the last, evolution starts once; on the last level the score
		// refills, so play continues there.
		if (score < 0) {
			if (level < CharacterManager.Instance.GetLevelsCount () - 1) {
				if (!evolution) {
					gameView.RenderEvolution ();
					evolution = true;
				}
			} else {
				score = character.score;
			}
		}
	}

	private void CheckLevel ()
	{
		smokeAnim.gameObject.SetActive (true);
		smokeAnim.state.SetAnimation (0, "animation_smoke_1_idle2", false);

		level++;
		boostAmount = 0.1f;

		// Loads the plain level character first so that InitCharacter keeps it when the path is 0.
		character = CharacterManager.Instance.GetCharacter (level);
		// InitCharacter refills the score from the character it picks by path.
		score = float.MinValue;

		InitCharacter ();
		EvolutionData evolutionData = new EvolutionData ();
		evolutionData.level = level;
		evolutionData.levelPath = levelPath;
		// Announces the new level and path in an EvolutionData payload under id 1001.
		BGEventHandler.Instance.TriggerEvent(this, 1001, evolutionData);
	}

	/// <summary>
	/// Per-frame boost decay outside an ad boost. The meter loses 0.015 each frame, and while a tap
	/// is recent, tiers 2 to 5 also take 0.05 to 0.2 from the score. For example, boostAmount 2.5
	/// with clickTime 0.3 is tier 3, drains 0.1 per frame and shows 0.5 on the bar. Below 0.1 no
	/// branch matches, so the decay stops there.
	/// </summary>
	private void HandleBoost ()
	{
		if (!evolution) {
			if (clickTime > 0) {
				clickTime -= Time.deltaTime;
				// Progress toward evolving: 25 points left of 100 gives a fill of 0.75.
				float fillAmount = 1 - (score / character.score);
				gameView.RenderScore (score);
				gameView.RenderScoreBar (fillAmount);
				if (boostAmount >= 0.1f && boostAmount < 1) {
					boostAmount -= 0.015f;
					boostValue = 1;
					gameView.ChangeAnimationSpeedDNA(1f);
					gameView.RenderBoost (boostValue, boostAmount);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 1 && boostAmount < 2) {
					boostAmount -= 0.015f;
					boostValue = 2;
					score -= 0.05f;
					gameView.ChangeAnimationSpeedDNA(2f);
					gameView.RenderBoost (boostValue, boostAmount - 1);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 2 && boostAmount < 3) {
					boostAmount -= 0.015f;
					boostValue = 3;
					score -= 0.1f;
					gameView.ChangeAnimationSpeedDNA(3f);
					gameView.RenderBoost (boostValue, boostAmount - 2);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 3 && boostAmount < 4) {
					boostAmount -= 0.015f;
					boostValue = 4;
					score -= 0.15f;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 3);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 4) {
					boostAmount -= 0.015f;
					boostValue = 5;
					score -= 0.2f;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 4);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				}
			} else {
				// With no recent tap the meter still decays, but the score is not drained.
				clickTime = 0;
				float fillAmount = 1 - (score / character.score);
				gameView.RenderScore (score);
				gameView.RenderScoreBar (fillAmount);
				if (boostAmount >= 0.1f && boostAmount < 1) {
					boostAmount -= 0.015f;
					boostValue = 1;
					gameView.ChangeAnimationSpeedDNA(1f);
					gameView.RenderBoost (boostValue, boostAmount);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 1 && boostAmount < 2) {
					boostAmount -= 0.015f;
					boostValue = 2;
					gameView.ChangeAnimationSpeedDNA(2f);
					gameView.RenderBoost (boostValue, boostAmount - 1);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 2 && boostAmount < 3) {
					boostAmount -= 0.015f;
					boostValue = 3;
					gameView.ChangeAnimationSpeedDNA(3f);
					gameView.RenderBoost (boostValue, boostAmount - 2);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 3 && boostAmount < 4) {
					boostAmount -= 0.015f;
					boostValue = 4;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 3);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 4) {
					boostAmount -= 0.015f;
					boostValue = 5;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 4);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				}
			}
		} else {
			clickTime = 0;
		}
	}

	/// <summary>
	/// Works like HandleBoost while an ad boost runs, but each per-frame drain is multiplied by
	/// clickForce (set to character.adBoost in Update). Tier 1 also drains 0.001 per frame, and the
	/// ad bar shows adDuration out of 20 seconds.
	/// </summary>
	private void HandleAdBoost ()
	{
		if (!evolution) {
			if (clickTime > 0) {
				clickTime -= Time.deltaTime;
				float fillAmount = 1 - (score / character.score);
				float fillAmountAd = adDuration / adDurationConst;
				gameView.RenderScore (score);
				gameView.RenderScoreBar (fillAmount);
				gameView.RenderAdBoost (fillAmountAd);
				if (boostAmount >= 0.1f && boostAmount < 1) {
					boostAmount -= 0.015f;
					boostValue = 1;
					score -= 0.001f * clickForce;
					gameView.ChangeAnimationSpeedDNA(1f);
					gameView.RenderBoost (boostValue, boostAmount);
					gameView.RenderBoostAd (boostValue * clickForce);
				} else if (boostAmount >= 1 && boostAmount < 2) {
					boostAmount -= 0.015f;
					boostValue = 2;
					score -= 0.05f * clickForce;
					gameView.ChangeAnimationSpeedDNA(2f);
					gameView.RenderBoost (boostValue, boostAmount - 1);
					gameView.RenderBoostAd (boostValue * clickForce);
				} else if (boostAmount >= 2 && boostAmount < 3) {
					boostAmount -= 0.015f;
					boostValue = 3;
					score -= 0.1f * clickForce;
					gameView.ChangeAnimationSpeedDNA(3f);
					gameView.RenderBoost (boostValue, boostAmount - 2);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 3 && boostAmount < 4) {
					boostAmount -= 0.015f;
					boostValue = 4;
					score -= 0.15f * clickForce;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 3);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 4) {
					boostAmount -= 0.015f;
					boostValue = 5;
					score -= 0.2f * clickForce;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 4);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				}
			} else {
				clickTime = 0;
				float fillAmount = 1 - (score / character.score);
				float fillAmountAd = adDuration / adDurationConst;
				gameView.RenderScore (score);
				gameView.RenderScoreBar (fillAmount);
				gameView.RenderAdBoost (fillAmountAd);
				if (boostAmount >= 0.1f && boostAmount < 1) {
					boostAmount -= 0.015f;
					boostValue = 1;
					gameView.ChangeAnimationSpeedDNA(1f);
					gameView.RenderBoost (boostValue, boostAmount);
					gameView.RenderBoostAd (boostValue * clickForce);
				} else if (boostAmount >= 1 && boostAmount < 2) {
					boostAmount -= 0.015f;
					boostValue = 2;
					gameView.ChangeAnimationSpeedDNA(2f);
					gameView.RenderBoost (boostValue, boostAmount - 1);
					gameView.RenderBoostAd (boostValue * clickForce);
				} else if (boostAmount >= 2 && boostAmount < 3) {
					boostAmount -= 0.015f;
					boostValue = 3;
					gameView.ChangeAnimationSpeedDNA(3f);
					gameView.RenderBoost (boostValue, boostAmount - 2);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 3 && boostAmount < 4) {
					boostAmount -= 0.015f;
					boostValue = 4;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 3);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				} else if (boostAmount >= 4) {
					boostAmount -= 0.015f;
					boostValue = 5;
					gameView.ChangeAnimationSpeedDNA(4f);
					gameView.RenderBoost (boostValue, boostAmount - 4);
					gameView.RenderBoostAd (boostValue * character.adBoost);
				}
			}
		} else {
			clickTime = 0;
		}
	}

	/// <summary>
	/// A tap removes clickForce points, reopens the 0.5-second drain window and raises the meter by
	/// a step that shrinks with the tier, from 0.16 down to 0.08. At 4.3 or more no step is added,
	/// so the meter peaks just under 4.38; for example 4.29 + 0.08 = 4.37.
	/// </summary>
	private void ComputeClick ()
	{
		if (!evolution) {
			score -= clickForce;
			clickTime = 0.5f;
			if (boostAmount < 1) {
				boostAmount += 0.16f;
			} else if (boostAmount >= 1 && boostAmount < 2) {
				boostAmount += 0.14f;
			} else if (boostAmount >= 2 && boostAmount < 3) {
				boostAmount += 0.12f;
			} else if (boostAmount >= 3 && boostAmount < 4) {
				boostAmount += 0.09f;
			} else if (boostAmount >= 4 && boostAmount < 4.3f) {
				boostAmount += 0.08f;
			}
			gameView.ShakeCharacter ();
			tapCount++;
		}
	}

	private void DestroyDna (GameObject dna)
	{
		Destroy (dna);
	}

	/// <summary>
	/// Spawns at the end of the frame. Because SetParent is called with worldPositionStays false,
	/// the given position is read in dnaParent's local space. The bone falls to y -3.5 at a random
	/// x while spinning up to two turns either way, and it is destroyed when the one-second move
	/// completes.
	/// </summary>
	private IEnumerator SpawnDnaCoroutine (Vector3 dnaPos)
	{
		yield return new WaitForEndOfFrame ();
		GameObject dna = Instantiate (dnaBone, dnaPos, Quaternion.identity);
		dna.transform.SetParent (dnaParent, false);
		Vector3 movePos = new Vector3 (UnityEngine.Random.Range (-2.5f, 2.5f), -3.5f, 0);
		Vector3 rotatePos = new Vector3(0, 0, UnityEngine.Random.Range(-720f, 720f));
		dna.transform.DORotate (rotatePos, 1);
		dna.transform.DOMove (movePos, 1f, false).OnComplete (() => DestroyDna(dna));
	}

	/// <summary>
	/// Dispatches by event id; each id handled here is one of those subscribed in Start.
	/// </summary>
	public void OnEvent (BGEvent e)
	{
		if (e.id == 1003) {
			if (e.data != null) {
				// For 1003 the data must be a screen position; the DNA effect appears only when
				// data is present, but the click always counts.
				Vector2 clickPos = (Vector2)e.data;
				Vector3 dnaPos = mainCamera.ScreenToWorldPoint (clickPos);
				dnaPos.z = 0;
				StartCoroutine (SpawnDnaCoroutine (dnaPos));
			}
			ComputeClick ();
		} else if (e.id == 1004) {
			// While evolving, id 1004 advances the level instead of counting a tap.
			if (evolution) {
				CheckLevel ();
			} else {
				ComputeClick ();
			}
		} else if (e.id == 1005) {
			// A video is requested only while no ad boost is active.
			if (adDuration == 0) {
				AdBoost ();

				BGGameAnalytics.Instance.LogBoostClick (level);
				BGAnalytics.Instance.LogBoostClick(level);
			}
		} else if (e.id == 1006) {
			// Reset: the sentinel score makes InitCharacter load the first character's full score.
			level = 0;
			levelPath = 0;
			score = float.MinValue;
			InitCharacter ();
			gameView.HideComingSoon ();
		} else if (e.id == 1007) {
			gameView.ShowAdBoost (character.adBoost);

			BGGameAnalytics.Instance.LogAdsShow (level);
			BGAnalytics.Instance.LogAdsShow(level);
		} else if (e.id == 1008) {
			// Starts the 20-second boost that Update counts down.
			adDuration = adDurationConst;
			gameView.ShowAdBoost (character.adBoost);

			BGGameAnalytics.Instance.LogAdsComplete (level);
			BGAnalytics.Instance.LogAdsComplete(level);
		} else if (e.id == 1001) {
			gameView.Hide ();

			BGGameAnalytics.Instance.LevelEnd (level);
			BGAnalytics.Instance.LevelEnd(level);
		} else if (e.id == 1002) {
			// A null payload or a path of 0 leaves the earlier path choice in place.
			if (e.data != null) {
				int chosenPath = (int)e.data;
				if (chosenPath != 0) {
					levelPath = chosenPath;
				}
			}
			evolution = false;
			boostAmount = 0.1f;

			gameView.Show ();
			InitCharacter ();
			// The line chosen may have replaced the character, so the new one starts with its own full score.
			score = character.score;

			// Restarts the ad schedule, so the next Update caches a video.
			nextAdTime = 0;
			nextAd = true;

			BGUnityAds.Instance.CacheRewardedVideo();
			gameView.HideAdBoost ();

			if (level >= 6) {
				BGPlayServices.Instance.RateUs ();
			}
			gameView.ShowShare (character.name);

			BGGameAnalytics.Instance.LevelStart (level);
			BGAnalytics.Instance.LevelStart(level);
			// Level 6 is where paths first apply, so the chosen character is logged with the same
			// index offsets InitCharacter uses.
			if (level == 6) {
				switch (levelPath) {
				case 1:
					string animalName = CharacterManager.Instance.GetCharacter (level).name;
					BGGameAnalytics.Instance.LogSelectAnimal(animalName);
					BGAnalytics.Instance.LogSelectAnimal(animalName);
					break;
				case 2:
					animalName = CharacterManager.Instance.GetCharacter(level + 4).name;
					BGGameAnalytics.Instance.LogSelectAnimal(animalName);
					BGAnalytics.Instance.LogSelectAnimal(animalName);
					break;
				case 3:
					animalName = CharacterManager.Instance.GetCharacter(level + 8).name;
					BGGameAnalytics.Instance.LogSelectAnimal(animalName);
					BGAnalytics.Instance.LogSelectAnimal(animalName);
					break;
				default:
					break;
				}
			}

			if (level == CharacterManager.Instance.GetLevelsCount () - 1) {
				// Total play time is the saved time plus this run's time since startup.
				BGGameAnalytics.Instance.LogFinishGame (playedTime + Time.realtimeSinceStartup);
				BGAnalytics.Instance.LogFinishGame(playedTime + Time.realtimeSinceStartup);
			}
		}
	}

	private void OnApplicationQuit ()
	{
		// Folds this run's time into playedTime before saving, so the next Awake restores the sum.
		playedTime += Time.realtimeSinceStartup;

		PlayerPrefs.SetInt("PLAYER_PREFS_LEVEL", level);
		PlayerPrefs.SetInt("PLAYER_PREFS_LEVEL_PATH", levelPath);
		PlayerPrefs.SetFloat("PLAYER_PREFS_SCORE", score);
		PlayerPrefs.SetFloat("PLAYER_PREFS_PLAYED_TIME", playedTime);
		PlayerPrefs.Save ();

		BGGameAnalytics.Instance.LogTapCount(tapCount);
		BGAnalytics.Instance.LogTapCount(tapCount);
	}

	private void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus) {
			// Kept in a local variable so that playedTime is not increased twice when a quit
			// follows a pause.
			float totalTime = playedTime + Time.realtimeSinceStartup;

			PlayerPrefs.SetInt("PLAYER_PREFS_LEVEL", level);
			PlayerPrefs.SetInt("PLAYER_PREFS_LEVEL_PATH", levelPath);
			PlayerPrefs.SetFloat("PLAYER_PREFS_SCORE", score);
			PlayerPrefs.SetFloat("PLAYER_PREFS_PLAYED_TIME", totalTime);
			PlayerPrefs.Save ();

			BGGameAnalytics.Instance.LogTapCount(tapCount);
			BGAnalytics.Instance.LogTapCount(tapCount);
		} else {
			// On resume, state is reloaded from what the pause saved and the character is rebuilt.
			// tapCount restarts so that the next save logs only taps made since this resume.
			level = PlayerPrefs.GetInt("PLAYER_PREFS_LEVEL", 0);
		    levelPath = PlayerPrefs.GetInt("PLAYER_PREFS_LEVEL_PATH", 0);
			score = PlayerPrefs.GetFloat("PLAYER_PREFS_SCORE", float.MinValue);
			InitCharacter ();
			tapCount = 0;
		}
	}
}
