// The Unity editor's part: builds the scene in code, then plays frames and taps buttons.
using static System.Console;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class Level {
	public SoundManager Sound;
	public GameManager Game;
	public Canvashandler Canvas;
	public LevelCompletePage LevelComplete;
	public ResumePage Resume;
	public UpdateMyCoins Coins;
	public AdManager Ads;
	public AutoMoveAndRotate Helicopter;
	public SpawnCar CarSpawn;

	/// <summary>
	/// Starts inactive, so Engine.Run skips its Start and Update until SetActive(true); its pending
	/// invokes still run.
	/// </summary>
	static GameObject Hidden (string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Name and tag match; Engine.Run sends OnTriggerEnter to scripts on this object and on any box
	/// that comes to overlap it.
	/// </summary>
	static GameObject Trigger (string tag, Vector3 position, Vector3 size) {
		GameObject g = new GameObject(tag);
		g.tag = tag;
		g.transform.position = position;
		g.AddComponent<Collider>().size = size;
		return g;
	}

	// Each public T field of the script gets a new T on g.
	static void Wire<T> (MonoBehaviour script, GameObject g) where T : Component, new() {
		// Only the exact field type matches; each matching field gets its own component, so sound
		// fields play and stop apart.
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.FieldType == typeof(T)) f.SetValue(script, g.AddComponent<T>());
	}

	/// <summary>
	/// AddComponent runs Awake at once, before the fields below are set, so scripts first see them
	/// in Start on the first frame; finish all wiring before Engine.Run.
	/// </summary>
	public static Level Build (int carIndex) {
		// Marks an earlier Level's objects gone and clears GameObject.all, so each Build starts
		// empty.
		SceneManager.LoadScene("Game");
		Level level = new Level();
		GameObject sound = new GameObject("SoundManager");
		level.Sound = sound.AddComponent<SoundManager>();
		Wire<AudioSource>(level.Sound, sound);

		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<GraphicRaycaster>();
		canvas.AddComponent<CanvasScaler>();
		level.Canvas = canvas.AddComponent<Canvashandler>();
		GameObject page = Hidden("LevelCompletePage");
		Wire<Text>(level.LevelComplete = page.AddComponent<LevelCompletePage>(), page);
		page = Hidden("ResumePage");
		level.Resume = page.AddComponent<ResumePage>();
		level.Resume.FillImage = page.AddComponent<Image>();
		GameObject coins = new GameObject("Coins");
		level.Coins = coins.AddComponent<UpdateMyCoins>();
		level.Coins.CoinsText = coins.AddComponent<Text>();
		new GameObject("Button").AddComponent<Checkbuttonevents>();

		// Its Awake resets the timer to 60 and the counts; resumePage must be set before any
		// frame, since Update opens it at zero.
		GameManager game = level.Game = new GameObject("GameManager").AddComponent<GameManager>();
		game.LoadingPage = Hidden("LoadingPage");
		game.LevelFailPage = Hidden("LevelFailPage");
		game.Player = Hidden("Player");
		game.InGameButtons = Hidden("InGameButtons");
		game.resumePage = level.Resume;
		level.Ads = new GameObject("AdManager").AddComponent<AdManager>();

		// Flies level at 20 units a second toward the spot above the pad at the origin.
		GameObject helicopter = new GameObject("Helicopter");
		helicopter.transform.position = new Vector3(-60f, 30f, 0f);
		helicopter.AddComponent<Collider>().size = new Vector3(4f, 2f, 4f);
		AutoMoveAndRotate h = level.Helicopter = helicopter.AddComponent<AutoMoveAndRotate>();
		h.moveUnitsPerSecond = new AutoMoveAndRotate.Vector3andSpace { value = new Vector3(20f, 0f, 0f) };
		h.rotateDegreesPerSecond = new AutoMoveAndRotate.Vector3andSpace();
		h.camera = new GameObject("HelicopterCamera");
		h.camera.AddComponent<SmoothFollow>().target = helicopter.transform;
		h.Rope = Hidden("Rope");
		h.Playerposi = new GameObject("Playerposi");
		h.Playerposi.transform.position = new Vector3(3f, 0f, 0f);
		// The helicopter's 4×2×4 box meets this 2×2×2 one once |dx| × 2 ≤ 6, so at x = -3: about
		// 2.85 s after starting at x = -60 at 20 units a second.
		Trigger("HelipadPosi", new Vector3(0f, 30f, 0f), new Vector3(2f, 2f, 2f));
		// Met when the helicopter's centre is within 1.5 of y = 0, as |dy| × 2 ≤ 1 + 2.
		Trigger("Helipad", new Vector3(0f, 0f, 0f), new Vector3(10f, 1f, 10f));

		GameObject spawn = new GameObject("CarSpawn");
		spawn.transform.position = new Vector3(10f, 0f, 5f);
		spawn.AddComponent<MeshRenderer>();
		level.CarSpawn = spawn.AddComponent<SpawnCar>();
		// The tests expect index 1 to give a Truck clone and index 2, past the end, a Jeep clone.
		level.CarSpawn.AllCars = new[] { Hidden("Jeep"), Hidden("Truck") };
		level.CarSpawn.Index = carIndex;
		return level;
	}

	/// <summary>
	/// Names, space-separated, of SoundManager's fields holding a playing AudioSource; null or
	/// other fields fail the type test, and none playing gives an empty string.
	/// </summary>
	public string Playing () {
		return string.Join(" ", typeof(SoundManager).GetFields()
			.Where(f => f.GetValue(Sound) is AudioSource a && a.isPlaying).Select(f => f.Name));
	}

	// Arguments: car index, kills, headshots, level.
	static void Main (string[] args) {
		// Arguments overwrite these defaults in order; extras are ignored and a non-number throws.
		// Arguments 0 5 give car 0, 5 kills, 1 headshot, level 2.
		int[] a = { 1, 3, 1, 2 };
		for (int i = 0; i < args.Length && i < a.Length; i++) a[i] = int.Parse(args[i]);
		Level level = Build(a[0]);
		GameManager game = level.Game;
		WriteLine("1. The flight");
		for (int second = 1; second <= 18; second++) {
			Engine.Run(1f);
			WriteLine($"t={second}s helicopter {level.Helicopter.transform.position} shown: {level.Helicopter.gameObject.activeSelf}, playing: {level.Playing()}");
		}
		GameObject car = level.CarSpawn.MyCar;
		WriteLine($"car {car.name} at {car.transform.position}; player at {game.Player.transform.position}, buttons shown: {game.InGameButtons.activeSelf}");

		WriteLine("2. Time runs out");
		// The timer stops while paused; running one second past what remains makes it reach zero
		// and open the resume page.
		Engine.Run(GameManager.GameTimer + 1f);
		WriteLine($"resume page open: {level.Resume.gameObject.activeSelf}, paused: {GameManager.isGamepause}, fill {level.Resume.FillImage.fillAmount}");
		level.Ads.watchesVideoToEnd = true;
		level.Sound.Play_ButtonSound();
		level.Resume.WatchVideoToContinue();
		WriteLine($"video watched: health {game.PlayerHealthAmount}, timer {GameManager.GameTimer}, paused: {GameManager.isGamepause}");
		Engine.Run(GameManager.GameTimer + 5f);
		WriteLine($"nobody taps: level fail page shown: {game.LevelFailPage.activeSelf}");

		WriteLine("3. Level complete");
		// Set after Build, since GameManager's Awake zeroes them.
		GameManager.TargetCount = a[1];
		GameManager.HeadCount = a[2];
		LevelselectionPage.CurrentLevel = a[3];
		LevelCompletePage lc = level.LevelComplete;
		lc.Open();
		// Score labels hold two lines, as 3 X 500 then 1500, printed here joined by an equals
		// sign.
		WriteLine(string.Join(" | ", lc.TotalKills.text, lc.Headshots.text, lc.Levelscore.text, lc.TotalScore.text).Replace("\n", " = "));
		WriteLine($"coins {PlayerPrefs.GetInt(StoreManager.COINS)}, levels unlocked {PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK)}");
		level.Sound.Play_ButtonSound();
		lc.WatchVideo();
		WriteLine("coins label " + level.Coins.CoinsText.text);
		level.Sound.Play_ButtonSound();
		lc.Next();
		WriteLine($"loading page shown: {game.LoadingPage.activeSelf}, scene {SceneManager.GetActiveScene().name}");
	}
}
