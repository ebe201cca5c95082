/*
 * Builds a fresh Level for each test, as xUnit makes a new class instance per test, then plays
 * frames with Engine.Run and checks what the scripts leave in objects, PlayerPrefs and
 * GameManager's statics. Time and PlayerPrefs carry over between tests, so coin checks compare
 * with the value read at the start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// One class, so the tests, which share the engine's static state, run one at a time.
public class JobTests {
	Level level = Level.Build(1);

	[Fact]
	public void HelicopterDescendsLandsDropsThePlayerAndLeaves () {
		AutoMoveAndRotate h = level.Helicopter;
		Engine.Run(3f);
		Assert.Equal(new Vector3(0f, -15f, 0f), h.moveUnitsPerSecond.value);
		// By 5 s it has come down from y = 30 at 15 a second to within 1.5 of the pad, about 1.9 s
		// after the turn at 2.85 s.
		Engine.Run(2f);
		Assert.Equal(Vector3.zero, h.moveUnitsPerSecond.value);
		Assert.True(level.Sound.HelicopterIdleSound.isPlaying && !level.Sound.HelicopterSound.isPlaying);
		Engine.Run(1.5f);
		// (3, 5, -10) is SmoothFollow's offset of 5 up and 10 back from Playerposi at (3, 0, 0).
		Assert.Equal(new Vector3(3f, 5f, -10f), h.camera.transform.position);
		Engine.Run(0.5f);
		Assert.Equal(90f, h.camera.transform.eulerAngles.y, 2);
		Assert.Equal(h.Playerposi.transform.position, level.Game.Player.transform.position);
		Assert.True(level.Game.Player.activeSelf && level.Game.InGameButtons.activeSelf);
		Engine.Run(5f);
		Assert.Equal(5f, h.moveUnitsPerSecond.value.y);
		Engine.Run(5f);
		Assert.False(h.gameObject.activeSelf || level.Sound.HelicopterSound.isPlaying);
	}

	[Fact]
	public void MoverKeepsItsRatesAndIgnoresAStoppedClockOnlyWhenAsked () {
		AutoMoveAndRotate[] m = { new GameObject("A").AddComponent<AutoMoveAndRotate>(), new GameObject("B").AddComponent<AutoMoveAndRotate>() };
		foreach (AutoMoveAndRotate one in m) {
			one.moveUnitsPerSecond = new AutoMoveAndRotate.Vector3andSpace { value = new Vector3(2f, 0f, 0f), space = Space.World };
			one.rotateDegreesPerSecond = new AutoMoveAndRotate.Vector3andSpace { value = new Vector3(0f, 30f, 0f) };
		}
		m[1].ignoreTimescale = true;
		Engine.Run(1f);
		Assert.Equal(30f, m[0].transform.eulerAngles.y, 3);
		Time.timeScale = 0f;
		// finally restores the shared timeScale even if Run throws.
		try { Engine.Run(1f); } finally { Time.timeScale = 1f; }
		// At timeScale 0 deltaTime is 0, so A stays at 2 units a second × 1 s. B moves over 100
		// frames at 2 units a second, but its first frame adds nothing, so 99 × 0.02 × 2 = 3.96.
		Assert.Equal(2f, m[0].transform.position.x, 3);
		// Its first frame measures from Start, in the same frame.
		Assert.Equal(3.96f, m[1].transform.position.x, 3);
	}

	[Fact]
	public void SpawnCarPlacesTheCarAtIndexOrElseTheFirst () {
		Engine.Run(0.02f);
		Assert.Equal("Truck(Clone)", level.CarSpawn.MyCar.name);
		Assert.Equal(level.CarSpawn.transform.position, level.CarSpawn.MyCar.transform.position);
		Assert.False(level.CarSpawn.GetComponent<MeshRenderer>().enabled);
		level = Level.Build(2);
		Engine.Run(0.02f);
		Assert.Equal("Jeep(Clone)", level.CarSpawn.MyCar.name);
	}

	[Fact]
	public void CanvasSwitchFollowsItsObject () {
		GameObject c = level.Canvas.gameObject;
		bool[] Switches () { return new[] { c.GetComponent<Canvas>().enabled, c.GetComponent<GraphicRaycaster>().enabled, c.GetComponent<CanvasScaler>().enabled }; }
		c.SetActive(false);
		Assert.DoesNotContain(true, Switches());
		c.SetActive(true);
		Assert.DoesNotContain(false, Switches());
	}

	[Fact]
	public void LevelCompleteScoresPaysAndOnlyRaisesTheUnlock () {
		LevelCompletePage page = level.LevelComplete;
		// Zeroed so the unlock value set at level 2 can be seen; replaying level 1 must not lower
		// it from 3.
		PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 0);
		int coins = PlayerPrefs.GetInt(StoreManager.COINS);
		GameManager.TargetCount = 3;
		GameManager.HeadCount = 1;
		LevelselectionPage.CurrentLevel = 2;
		page.Open();
		// 500 per kill and per headshot: 3 × 500 = 1500 and 1 × 500 = 500; with the level score of
		// 1000 the total is 3000, which is also paid in coins.
		Assert.Equal(new[] { "3 X 500\n1500", "1 X 500\n500", "1000", "3000" },
			new[] { page.TotalKills.text, page.Headshots.text, page.Levelscore.text, page.TotalScore.text });
		Assert.Equal(coins + 3000, PlayerPrefs.GetInt(StoreManager.COINS));
		LevelselectionPage.CurrentLevel = 1;
		page.Open();
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
	}

	[Fact]
	public void RewardVideoPaysOnlyWhenWatched () {
		int coins = PlayerPrefs.GetInt(StoreManager.COINS);
		// A new AdManager's watchesVideoToEnd is false, so this watch pays nothing.
		level.LevelComplete.WatchVideo();
		Assert.Equal(coins, PlayerPrefs.GetInt(StoreManager.COINS));
		level.Ads.watchesVideoToEnd = true;
		level.LevelComplete.WatchVideo();
		Assert.Equal((coins + 1000).ToString(), level.Coins.CoinsText.text);
	}

	[Fact]
	public void NextShowsLoadingAndLoadsTheMenu () {
		level.LevelComplete.Next();
		Assert.True(level.Game.LoadingPage.activeSelf);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ResumePageCountsDownToTheFailPage () {
		// 60 s on the new timer plus one, so the resume page has opened and paused the game about
		// a second ago.
		Engine.Run(61f);
		Assert.True(GameManager.isGamepause && level.Resume.gameObject.activeSelf);
		Assert.InRange(level.Resume.FillImage.fillAmount, 0.7f, 0.8f);
		Engine.Run(3f);
		Assert.True(level.Game.LevelFailPage.activeSelf && !level.Resume.gameObject.activeSelf);
		level.Game.LevelFailPage.SetActive(false);
		Engine.Run(1f);
		Assert.False(level.Game.LevelFailPage.activeSelf);
	}

	[Fact]
	public void ResumeVideoResumesTheGameOrFails () {
		Engine.Run(61f);
		level.Game.PlayerHealthAmount = 40f;
		level.Ads.watchesVideoToEnd = true;
		level.Resume.WatchVideoToContinue();
		// A watched video takes health 40 to 115 and puts the timer back to 60.
		Assert.Equal(115f, level.Game.PlayerHealthAmount);
		Assert.True(GameManager.GameTimer == 60f && !GameManager.isTimeUP && !GameManager.isGamepause);
		Engine.Run(10f);
		Assert.False(level.Game.LevelFailPage.activeSelf);
		level.Game.PlayerHealthAmount = 120f;
		level.Resume.Open();
		level.Resume.WatchVideoToContinue();
		Assert.Equal(120f, level.Game.PlayerHealthAmount);
		// The second watch, at health 120, leaves the timer at 60 less the 10 s just played.
		Assert.Equal(50f, GameManager.GameTimer, 2);
		level.Ads.watchesVideoToEnd = false;
		level.Resume.Open();
		level.Resume.WatchVideoToContinue();
		Assert.True(level.Game.LevelFailPage.activeSelf && !level.Resume.gameObject.activeSelf);
	}
}
