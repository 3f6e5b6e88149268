/*
 * Builds the test scene in code and returns a Level holding the parts the host reads and drives.
 * Build stores the chosen mode, episode, level and steering in UserPrefs. It then creates the
 * sound, game and menu singletons, the gameplay object with its level list, the player car and
 * rival, a surface and a health trigger, the camera, the intro and the HUD, wiring each script's
 * fields to the objects made. Make, Label and Button create, parent and show or hide each object.
 * Each new GameObject registers itself with Engine, so the list copied at the end holds all that
 * Build made.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The level's scene, built in code as the engine would load it, with what the inspector would hold.
public class Level
{
	/// <summary>
	/// Searched by name by the host's Find and State, so of two same-named objects the first made
	/// wins: "Body" gives the car's body, not the rival's.
	/// </summary>
	public List<GameObject> objects;
	public GameObject car, rival;
	public HUDMenuEventListner hud;
	public CameraAnimation1 intro;
	public GameplayScript gameplay;
	public GameManager game;
	public SoundManager sound;
	public Camera camera;

	/// <summary>
	/// The four choices go into UserPrefs before anything is created, so they are set by the first
	/// Engine.Frame, which calls the scripts' Start.
	/// </summary>
	public static Level Build(int mode, int episode, int level, int steering)
	{
		UserPrefs.modeType = mode;
		UserPrefs.currentEpisode = episode;
		UserPrefs.currentLevel = level;
		UserPrefs.accelerometerFactor = steering;
		Level l = new Level();

		// The root AudioSource is the one the music property plays through; the Effects child's
		// source, kept as gamePlayEffectsSource, takes the one-shot sounds.
		GameObject soundObject = new GameObject("SoundManager");
		soundObject.AddComponent<AudioSource>();
		l.sound = soundObject.AddComponent<SoundManager>();
		l.sound.gamePlayEffectsSource = Make("Effects", soundObject).AddComponent<AudioSource>();
		l.sound.GamePlayMusic = new AudioClip { name = "GamePlayMusic" };
		l.sound.countDown = new AudioClip { name = "countDown" };
		l.sound.buttonClick = new AudioClip { name = "buttonClick" };
		l.game = new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("SubMenusManager").AddComponent<SubMenusManager>();

		GameObject gameplayObject = new GameObject("Gameplay");
		l.gameplay = gameplayObject.AddComponent<GameplayScript>();
		l.gameplay.levelData = gameplayObject.AddComponent<LevelsData>();
		l.gameplay.levelData.StuntsCheck = true;
		l.gameplay.switchLevel = gameplayObject.AddComponent<SwitchLevel>();
		// One level per column of timePerLevel, five here: Level1 gets 10 rings, Level2 15, up to
		// 30 for Level5.
		l.gameplay.switchLevel.levels = new GameObject[Constants.timePerLevel.GetLength(1)];
		for (int i = 0; i < l.gameplay.switchLevel.levels.Length; i++)
		{
			l.gameplay.switchLevel.levels[i] = new GameObject("Level" + (i + 1));
			l.gameplay.switchLevel.levels[i].AddComponent<lvlprefs>().totalRings = 10 + 5 * i;
		}

		l.car = new GameObject("Car") { tag = "Player" };
		l.car.AddComponent<Rigidbody>().drag = 0.1f;
		l.car.AddComponent<VehicleParent>();
		l.car.AddComponent<RacerControl>().totalHealth = 10;
		// Shares the gameplay object, so SwitchControl flips the airControlCheck that State prints
		// as flying.
		l.car.AddComponent<ModeSwitcher>().GPS = l.gameplay;
		GameObject engine = Make("Engine", l.car);
		engine.AddComponent<GasMotor>().power = 250;
		engine.AddComponent<AudioSource>();
		l.car.AddComponent<CarControllerGeneric>().engine = engine;
		l.car.AddComponent<CarLoopHelper>().engine = engine;
		// The car's collider sits on this child; enter and exit search their second object with
		// GetComponentInChildren, so "enter HealthTrigger Car" reaches it.
		Make("Body", l.car).AddComponent<Collider>();
		Make("tirescreech", l.car);
		l.gameplay.playerCar = l.car;

		l.rival = new GameObject("Rival") { tag = "Player2" };
		l.rival.AddComponent<Rigidbody>().drag = 0.1f;
		l.rival.AddComponent<RacerControl>().totalHealth = 10;
		l.rival.AddComponent<OponentController>().CheckPoint_Collected = 2;
		Make("Body", l.rival).AddComponent<Collider>();

		GameObject surface = new GameObject("Surface");
		surface.AddComponent<Collider>();
		surface.AddComponent<SurfaceManager>().surfaceType = 1;
		GameObject healthTrigger = new GameObject("HealthTrigger");
		healthTrigger.AddComponent<Collider>();
		healthTrigger.AddComponent<CarHealthOnTutorial>();

		GameObject cameraObject = new GameObject("MainCamera") { tag = "MainCamera" };
		l.camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<MotionBlur>().enabled = false;
		// SmoothFollow starts on viewpoint 1, height 3 and distance 6: a car at the origin facing
		// +z puts the camera at (0, 3, -6), whatever the rig's values below.
		cameraObject.AddComponent<SmoothFollow>().target = l.car.transform;
		VehicleCameraController rig = cameraObject.AddComponent<VehicleCameraController>();
		rig.smoothFollowSettings.height = 5;
		rig.smoothFollowSettings.distance = 10;

		l.intro = new GameObject("Intro").AddComponent<CameraAnimation1>();
		l.intro.GPS = l.gameplay;
		l.intro.points = Enumerable.Range(0, 4).Select(i => Make("Point" + i, null, false)).ToArray();
		new GameObject("Tapjoy").AddComponent<TapjoyEventHandler>();

		GameObject hudObject = new GameObject("HUD");
		HUDMenuEventListner hud = l.hud = hudObject.AddComponent<HUDMenuEventListner>();
		hud.GPS = l.gameplay;
		hud.cameras = l.intro;
		hud.timeRatio = new float[] { 0.66f, 0.33f };
		hud.rpmSprite = Make("RpmBar", hudObject).AddComponent<UISprite>();
		hud.carHealthSprite = Make("HealthBar", hudObject).AddComponent<UISprite>();
		hud.boostSprite = Make("BoostBar", hudObject).AddComponent<UISprite>();
		hud.timerLabel = Label("Timer", hudObject, true);
		hud.flipScore = Label("FlipScore", hudObject, false);
		hud.stunt_Score_text = Label("StuntScore", hudObject, false);
		// Hidden panels keep their labels as children, which stay inactive in the hierarchy until
		// the panel is shown, as tutorialLabel does under TutorialPanel.
		hud.Score = Make("ScorePanel", hudObject, false);
		hud.totalScore = Label("TotalScore", hud.Score, false);
		hud.requiredScorePanel = Make("RequiredScorePanel", hudObject, false);
		hud.required_Score = Label("RequiredScore", hud.requiredScorePanel, false);
		hud.Player_UI_Label = Make("PlayerLabel", hudObject, false);
		hud.player_CheckPoint = Label("PlayerCheckpoints", hudObject, false);
		hud.OponentUI_Labels = new[] { Make("Rival1Label", hudObject, false), Make("Rival2Label", hudObject, false) };
		hud.OponentUI_Number = new[] { Label("Rival1Checkpoints", hudObject, false), Label("Rival2Checkpoints", hudObject, false) };
		hud.respawnBtn = Make("RespawnButton", hudObject);
		hud.alertSprite = Make("Alert", hudObject, false);
		hud.tutorialPanel = Make("TutorialPanel", hudObject, false);
		Label("tutorialLabel", hud.tutorialPanel, true);
		hud.tutorialPanels = Enumerable.Range(0, 12).Select(i => Make("Tutorial" + i, hudObject, false)).ToArray();
		// Button returns the TweenScale, whose enabled flag State prints as pulsing; the boost
		// button keeps only its object.
		hud.boostBtn = Button("BoostButton", hudObject).gameObject;
		hud.boostArrowIndicator = Make("BoostArrow", hudObject, false);
		hud.btnToggleControl = Button("FlyButton", hudObject);
		// Only the fly button gets a UIButton, so State prints its sprite name; the same object
		// also serves as leftRespawnBtn.
		hud.btnToggleControl.gameObject.AddComponent<UIButton>().normalSprite = "fly-mode (2)";
		hud.leftRespawnBtn = hud.btnToggleControl.gameObject;
		hud.respawnArrowIndicator = Make("FlyArrow", hudObject, false);
		hud.btnAccelTween = Button("AccelerateButton", hudObject);
		hud.leftBtn = Make("LeftButton", hudObject);
		hud.rightBtn = Make("RightButton", hudObject);
		hud.backBtn = Make("BackButton", hudObject);
		hud.Rings = Make("Rings", hudObject);
		hud.totalcoins = Label("TotalRings", hud.Rings, true);
		hud.coinsCollected = Label("RingsCollected", hud.Rings, true);
		hud.Coins = Make("Coins", hudObject, false);
		hud.coinsFreecollected = Label("CoinsTotal", hud.Coins, true);
		hud.stars = Make("Stars", hudObject);
		hud.Star1Filled = Make("Star1Filled", hud.stars);
		hud.Star2Filled = Make("Star2Filled", hud.stars);
		hud.Star3Filled = Make("Star3Filled", hud.stars);
		hud.SV = Make("SteeringWheel", hudObject).AddComponent<SteeringWheel>();
		// For each setting: a label and plus and minus objects, like HPlus, each with a
		// UIEventTrigger that the host makes current before calling a method on them.
		foreach (string setting in new[] { "H", "D", "F", "FOV" })
		{
			Label(setting + "Text", hudObject, true);
			Make(setting + "Plus", hudObject).AddComponent<UIEventTrigger>();
			Make(setting + "Minus", hudObject).AddComponent<UIEventTrigger>();
		}
		// A copy: objects created after Build stay unknown to the host's commands and to State.
		l.objects = Engine.objects.ToList();
		return l;
	}

	static GameObject Make(string name, GameObject parent, bool shown = true)
	{
		GameObject made = new GameObject(name);
		if (parent)
			made.transform.parent = parent.transform;
		made.SetActive(shown);
		return made;
	}

	static UILabel Label(string name, GameObject parent, bool shown)
	{
		return Make(name, parent, shown).AddComponent<UILabel>();
	}

	static TweenScale Button(string name, GameObject parent)
	{
		GameObject button = Make(name, parent);
		button.AddComponent<UISprite>();
		return button.AddComponent<TweenScale>();
	}
}
