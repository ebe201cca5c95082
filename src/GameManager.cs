/*
 * Keeps a level's countdown and pause state in static fields that other scripts and tests read
 * directly; Awake resets them for each new GameManager. While neither paused nor timed out, each
 * Update takes the frame time off GameTimer. At zero it clamps the timer, sets isTimeUP so this
 * happens once, and opens resumePage, which must be assigned first.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;

	// Kills and headshots of this level.
	public static float TargetCount;
	public static float HeadCount;
	public static bool isGamepause;
	public static bool isTimeUP;
	public static float GameTimer = 60f;

	public float PlayerHealthAmount = 100f;
	public GameObject LoadingPage;
	public GameObject LevelFailPage;
	public GameObject Player;
	public GameObject InGameButtons;
	public ResumePage resumePage;

	void Awake () {
		instance = this;
		TargetCount = 0;
		HeadCount = 0;
		isGamepause = false;
		isTimeUP = false;
		GameTimer = 60f;
	}

	void Update () {
		if (isGamepause || isTimeUP)
			return;
		GameTimer -= Time.deltaTime;
		if (GameTimer <= 0f) {
			GameTimer = 0f;
			isTimeUP = true;
			resumePage.Open();
		}
	}

	public void ShowLoadingPage () {
		LoadingPage.SetActive(true);
	}

	public void ShowLevelFailPage () {
		LevelFailPage.SetActive(true);
	}

	public void SetPlayerPosition (Vector3 position) {
		Player.transform.position = position;
		Player.SetActive(true);
	}

	public void UIButtonHandler () {
		InGameButtons.SetActive(true);
	}
}
