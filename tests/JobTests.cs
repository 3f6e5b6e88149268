/*
 * Tests that build one level scene, step its simulated clock and call HUD handlers, triggers and
 * camera buttons, then read the state the level's scripts leave on components, labels, statics and
 * the sound sources. Each test starts through Start, which unloads the previous scene and clears
 * two HUD statics, because UserPrefs, Time.timeScale, HUDMenuEventListner flags and Console.Out
 * are shared across tests. For that reason parallel test runs are switched off for the assembly.
 * Find and Text look objects and labels up by name in the level's object list, so a renamed scene
 * object makes both return nothing and the test fails.
 */
using System.Collections.Generic;
using System.IO;
using TapjoyUnity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the level, on the scene that the example builds.
public class JobTests
{
	// Unloads the last scene, builds the level and runs its first frame, where the scripts start.
	public static Level Start(int mode = 1, int episode = 1, int level = 2, int steering = 2)
	{
		Engine.Unload();
		// Static flags outlive Engine.Unload, so a boost or respawn indicator left set by an
		// earlier test would otherwise leak into this level.
		HUDMenuEventListner.isBoost = false;
		HUDMenuEventListner.respawnIndicator = false;
		Level l = Level.Build(mode, episode, level, steering);
		Engine.Frame();
		return l;
	}

	public static GameObject Find(Level l, string name)
	{
		// Returns the first object with that name, or null when none matches.
		return l.objects.Find(o => o.name == name);
	}

	public static string Text(Level l, string name)
	{
		// Throws when the named object is missing, which turns a renamed label into a test
		// failure.
		return Find(l, name).GetComponent<UILabel>().text;
	}

	[Fact]
	public void CountdownHoldsTheCarThenStartsTheRace()
	{
		Level l = Start();
		Assert.False(l.intro.gameObject.activeSelf);
		Assert.Equal(GameManager.GameState.GAMEPLAY, l.game.GetCurrentGameState());
		VehicleParent vp = l.car.GetComponent<VehicleParent>();
		AudioSource engine = l.car.GetComponent<CarControllerGeneric>().engine.GetComponent<AudioSource>();
		l.intro.StartAnimation();
		// At 0.3 s the first countdown point shows, the car is held kinematic and the engine idles
		// at pitch 0.35.
		Engine.Run(0.3f);
		Assert.True(l.intro.points[0].activeSelf);
		Assert.True(l.car.GetComponent<Rigidbody>().isKinematic);
		// Passes only when accelInput plus brakeInput equals 2, for example both held at 1 while
		// the countdown runs.
		Assert.Equal(1, vp.accelInput + vp.brakeInput - 1);
		Assert.Equal(0.35f, engine.pitch, 3);
		// After 7.6 s in all the fourth point shows and the engine pitch has risen into 1.5 to
		// 2.5.
		Engine.Run(7.3f);
		Assert.True(l.intro.points[3].activeSelf);
		Assert.InRange(engine.pitch, 1.5f, 2.5f);
		// At 8.6 s the intro is gone, the car is released and only the e-brake stays on, at 1; the
		// countdown clip has played three times.
		Engine.Run(1);
		Assert.False(l.intro.gameObject.activeSelf);
		Assert.False(l.car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(new float[] { 0, 0, 1 }, new[] { vp.accelInput, vp.brakeInput, vp.ebrakeInput });
		Assert.Equal(3, l.sound.gamePlayEffectsSource.oneShots.FindAll(c => c == l.sound.countDown).Count);
		// Second part: the intro object is switched off before the first frame, and StartAnimation
		// must switch it back on.
		Engine.Unload();
		l = Level.Build(1, 1, 2, 2);
		l.intro.gameObject.SetActive(false);
		Engine.Frame();
		l.intro.StartAnimation();
		Engine.Run(0.3f);
		Assert.True(l.intro.points[0].activeSelf && l.intro.gameObject.activeSelf);
	}

	[Fact]
	public void HealthTriggerSetsPlayersTo15AndTheEnteringCarTo5()
	{
		Level l = Start();
		// The rival's collider enters the trigger; the player ends at 15, the rival at 5, and the
		// trigger disables itself.
		Engine.Enter(Find(l, "HealthTrigger").GetComponent<Collider>(), l.rival.GetComponentInChildren<Collider>());
		Assert.Equal(15, l.car.GetComponent<RacerControl>().totalHealth);
		Assert.Equal(5, l.rival.GetComponent<RacerControl>().totalHealth);
		Assert.False(Find(l, "HealthTrigger").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void EnginePowerIs100BelowSpeed5AndBackAtSpeed5()
	{
		Level l = Start();
		GasMotor motor = l.car.GetComponent<CarControllerGeneric>().engine.GetComponent<GasMotor>();
		Assert.Equal(100, motor.power);
		// Speed 5 gives power 250 and 4.9 gives 100, so the threshold includes 5 itself.
		l.car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		Engine.Frame();
		Assert.Equal(250, motor.power);
		l.car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 4.9f);
		Engine.Frame();
		Assert.Equal(100, motor.power);
	}

	[Fact]
	public void SurfaceAddsDragToARivalEachStepAndLeavingResetsIt()
	{
		Level l = Start();
		Collider surface = Find(l, "Surface").GetComponent<Collider>(), rival = l.rival.GetComponentInChildren<Collider>();
		Engine.Enter(surface, rival);
		// Over 0.2 s the rival's drag rises from 0.1 to 1.1, and leaving the surface puts it
		// straight back to 0.1.
		Engine.Run(0.2f);
		Assert.Equal(1.1f, l.rival.GetComponent<Rigidbody>().drag, 3);
		Engine.Exit(surface, rival);
		Assert.Equal(0.1f, l.rival.GetComponent<Rigidbody>().drag, 3);
	}

	[Fact]
	public void AdNetworkConnectResultIsLogged()
	{
		Start();
		// Console output is captured while Connect runs and restored before the assert, so a
		// failed assert does not leave the console redirected.
		StringWriter log = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(log);
		Tapjoy.Connect();
		System.Console.SetOut(console);
		Assert.Contains("Tapjoy Connect Failure", log.ToString());
	}

	[Fact]
	public void HudSetUpForATimedLevel()
	{
		Level l = Start();
		Assert.True(l.hud.stars.activeSelf);
		Assert.True(l.hud.Rings.activeSelf);
		Assert.False(l.hud.Coins.activeSelf);
		// Mode 1, level 2 is a timed level: the clock shows 59 after the first frame and 15 rings
		// are required.
		Assert.Equal("59", Text(l, "Timer"));
		Assert.Equal("15", Text(l, "TotalRings"));
		Assert.Equal(UserPrefs.totalCoins.ToString(), Text(l, "CoinsTotal"));
		Assert.Equal(l.hud.gameObject, SingeltonBase<SubMenusManager>.Instance.hud);
		AudioSource music = l.sound.GetComponent<AudioSource>();
		Assert.Equal(0.5f, music.volume);
		// Unloading the scene is expected to leave the music at 0.6 after it was set to 0.3.
		music.volume = 0.3f;
		Engine.Unload();
		Assert.Equal(0.6f, music.volume, 3);
	}

	[Fact]
	public void TimedRaceLosesStarsThenRunsOutOfTime()
	{
		Level l = Start();
		// After 21 s the clock reads 38 (59 − 21) and the third star is lost; at 41 s the second
		// star is lost too.
		Engine.Run(21);
		Assert.Equal(2, UserPrefs.starsForCurrentLevel);
		Assert.False(l.hud.Star3Filled.activeSelf);
		Assert.Equal("38", Text(l, "Timer"));
		Engine.Run(20);
		Assert.Equal(1, UserPrefs.starsForCurrentLevel);
		Assert.False(l.hud.Star2Filled.activeSelf);
		int clicks = l.sound.gamePlayEffectsSource.oneShots.Count;
		// Running out of time adds exactly one one-shot, fails the level and stops the clock at 0.
		Engine.Run(20);
		Assert.Equal(clicks + 1, l.sound.gamePlayEffectsSource.oneShots.Count);
		Assert.Equal(GameManager.GameState.LEVELFAILED, l.game.GetCurrentGameState());
		Assert.Equal("0", Text(l, "Timer"));
	}

	[Fact]
	public void AccelerateReverseAndBrakeReachTheCar()
	{
		Level l = Start();
		VehicleParent vp = l.car.GetComponent<VehicleParent>();
		AudioSource music = l.sound.GetComponent<AudioSource>();
		// Pressing needs a frame to reach the car, while releasing acts at once; holding the
		// throttle lowers the music from 0.5 to 0.4.
		l.hud.onPressAccelerateForward(true);
		Engine.Frame();
		Assert.Equal(1, vp.accelInput);
		Assert.Equal(0.4f, music.volume, 3);
		l.hud.onReleaseAccelerateForward();
		Assert.Equal(0, vp.accelInput);
		Assert.Equal(0.5f, music.volume, 3);
		l.hud.onPressAccelerateBack(true);
		Engine.Frame();
		Assert.Equal(1, vp.brakeInput);
		l.hud.onReleaseAccelerateBack();
		Assert.Equal(0, vp.brakeInput);
		// The brake button sets and clears ebrakeInput without any frame.
		l.hud.onPressBrake(true);
		Assert.Equal(1, vp.ebrakeInput);
		l.hud.onReleaseBrake();
		Assert.Equal(0, vp.ebrakeInput);
	}

	[Fact]
	public void SteeringButtonsTurnTheCarAndReleasingCentresIt()
	{
		Level l = Start();
		VehicleParent vp = l.car.GetComponent<VehicleParent>();
		l.hud.onPressTurnLeft(true);
		// Steering ramps 0.5 per 0.1 s: −0.5 after 0.1 s, and after 0.3 s it would be −1.5 but
		// stops at −1; releasing centres it at once.
		Engine.Run(0.1f);
		Assert.Equal(-0.5f, vp.steerInput, 3);
		Engine.Run(0.2f);
		Assert.Equal(-1, vp.steerInput);
		l.hud.onReleaseTurnLeft();
		Assert.Equal(0, vp.steerInput);
	}

	[Fact]
	public void BoostSpeedsTheCarAndTheIndicatorsPulse()
	{
		Level l = Start();
		// Both indicator flags are set before a frame so the HUD's per-frame check starts the
		// pulsing tween and shows the arrows.
		HUDMenuEventListner.boostIndicator = true;
		HUDMenuEventListner.respawnIndicator = true;
		Engine.Frame();
		Assert.True(l.hud.boostBtn.GetComponent<TweenScale>().enabled);
		Assert.True(l.hud.boostArrowIndicator.activeSelf);
		Assert.True(l.hud.btnToggleControl.enabled);
		Assert.True(l.hud.respawnArrowIndicator.activeSelf);
		// Pressing boost clears the boost indicator flag straight away.
		l.hud.onPressBoost(true);
		Assert.False(HUDMenuEventListner.boostIndicator);
		// In 0.2 s boost drains the bar from 1 to 0.95 and the car reaches 2.5 forward; after
		// release the bar refills only 0.005 in 0.2 s, to 0.955.
		Engine.Run(0.2f);
		Assert.True(l.camera.GetComponent<MotionBlur>().enabled);
		Assert.True(l.car.GetComponent<VehicleParent>().boostButton);
		Assert.Equal(2.5f, l.car.GetComponent<Rigidbody>().velocity.z, 3);
		Assert.Equal(0.95f, l.hud.boostSprite.fillAmount, 3);
		l.hud.onReleaseBoost();
		Engine.Run(0.2f);
		Assert.False(l.camera.GetComponent<MotionBlur>().enabled);
		Assert.Equal(0.955f, l.hud.boostSprite.fillAmount, 3);
	}

	[Fact]
	public void FlyModeTogglesAndAirControlsMoveTheCar()
	{
		Level l = Start();
		UIButton button = l.hud.btnToggleControl.GetComponent<UIButton>();
		// The respawn button toggles fly mode and swaps the toggle button's sprite.
		l.hud.onPressRespawn(true);
		Assert.True(l.gameplay.airControlCheck);
		Assert.Equal("drive-mode", button.normalSprite);
		l.hud.OnPressUp();
		// One second of Up and then half a second of Left puts the car at (−15, 30, 0).
		Engine.Run(1);
		l.hud.OnReleaseUp();
		l.hud.OnPressLeft();
		Engine.Run(0.5f);
		Assert.Equal("(-15, 30, 0)", l.car.transform.position.ToString());
		l.hud.onPressRespawn(true);
		Assert.False(l.gameplay.airControlCheck);
		Assert.Equal("fly-mode (2)", button.normalSprite);
		// changeFlySprite only changes the pressed sprite; fly mode stays off.
		l.hud.changeFlySprite();
		Assert.Equal("drive-mode", button.pressedSprite);
		Assert.False(l.gameplay.airControlCheck);
	}

	[Fact]
	public void PauseStopsTimeWithAClick()
	{
		Level l = Start();
		l.hud.onClickPauseButton();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameManager.GameState.PAUSED, l.game.GetCurrentGameState());
		// The index ^1 reads the last one-shot played, which must be the button click.
		Assert.Equal(l.sound.buttonClick, l.sound.gamePlayEffectsSource.oneShots[^1]);
	}

	[Fact]
	public void CameraButtonMovesToTheNextViewpoint()
	{
		Level l = Start();
		Assert.Equal(new Vector3(0, 3, -6), l.camera.transform.position);
		// One click moves the camera from viewpoint (0, 3, −6) to (0, 4, −8), applied on the next
		// frame.
		l.hud.onClickCameraButton();
		Engine.Frame();
		Assert.Equal(new Vector3(0, 4, -8), l.camera.transform.position);
	}

	[Fact]
	public void CameraSettingButtonsChangeTheRigAndShowIt()
	{
		Level l = Start();
		VehicleCameraController rig = l.camera.GetComponent<VehicleCameraController>();
		foreach (string button in new[] { "HPlus", "DMinus", "FPlus", "FOVMinus", "HMinus", "DPlus", "FMinus", "FOVPlus", "FOVPlus" })
		{
			// The handlers read UIEventTrigger.current to tell which setting was pressed, so it is
			// set to the named button before each call.
			UIEventTrigger.current = Find(l, button).GetComponent<UIEventTrigger>();
			if (button.EndsWith("Plus"))
				l.hud.increaseCamSettings();
			else
				l.hud.decreaseCamSettings();
		}
		// Every setting gets one Plus and one Minus in differing orders, and FOV one extra Plus;
		// the expected values are 5, 10, 1000 and 61, and the labels match.
		Assert.Equal(new[] { 5f, 10, 1000, 61 }, new[] { rig.smoothFollowSettings.height, rig.smoothFollowSettings.distance, l.camera.farClipPlane, l.camera.fieldOfView });
		Assert.Equal(new[] { "Height : 5", "Distance : 10", "Far : 1000", "FOV : 61" }, new[] { Text(l, "HText"), Text(l, "DText"), Text(l, "FText"), Text(l, "FOVText") });
	}

	[Fact]
	public void RingCountsAndAddsACoin()
	{
		Level l = Start();
		int coins = UserPrefs.totalCoins;
		// A ring raises the collected count to 1 and adds one coin to UserPrefs and to the coin
		// label.
		l.hud.addRingCount();
		Assert.Equal("1", Text(l, "RingsCollected"));
		Assert.Equal(coins + 1, UserPrefs.totalCoins);
		Assert.Equal((coins + 1).ToString(), Text(l, "CoinsTotal"));
	}

	[Fact]
	public void CheckpointBoardShowsRivalsAndPlayer()
	{
		Level l = Start();
		List<GameObject> rivals = new List<GameObject> { l.rival };
		l.hud.addAllOponent(rivals);
		Assert.True(l.hud.OponentUI_Labels[0].activeSelf);
		// Rival labels carry a leading space, as in " 2"; the player's label has none.
		Assert.Equal(" 2", Text(l, "Rival1Checkpoints"));
		l.rival.GetComponent<OponentController>().CheckPoint_Collected = 3;
		l.hud.update_Checkpoint(rivals);
		Assert.Equal(" 3", Text(l, "Rival1Checkpoints"));
		l.car.GetComponent<CarControllerGeneric>().checkPoint_Collected = 4;
		l.hud.player_Score_Update();
		Assert.True(l.hud.Player_UI_Label.activeSelf);
		Assert.Equal("4", Text(l, "PlayerCheckpoints"));
	}

	[Fact]
	public void StuntAndFlipScoresShowThenHide()
	{
		Level l = Start();
		// Scores add up, so 100 then 50 shows 150.
		l.hud.updateTotalScore(100);
		l.hud.updateTotalScore(50);
		Assert.Equal("150", Text(l, "TotalScore"));
		l.hud.setRequiredStuntScore(500);
		Assert.Equal("Target Score : 500", Text(l, "RequiredScore"));
		l.hud.update_Stunt_Score("Barrel roll");
		l.hud.updateFlipScore("Flip x2");
		Assert.True(l.hud.stunt_Score_text.gameObject.activeSelf);
		Assert.Equal("Flip x2", Text(l, "FlipScore"));
		l.hud.runDisableStuntScore();
		l.hud.runDisableFlipScore();
		// Both popups are still shown at 2.9 s and gone at 3 s.
		Engine.Run(2.9f);
		Assert.True(l.hud.flipScore.gameObject.activeSelf);
		Engine.Run(0.1f);
		Assert.False(l.hud.stunt_Score_text.gameObject.activeSelf);
		Assert.False(l.hud.flipScore.gameObject.activeSelf);
	}

	[Fact]
	public void FirstLevelTutorialRunsToTheLevelsEnd()
	{
		// Level 1 starts with the accelerate and left buttons and the rings hidden, then shows
		// tutorial panels in turn, each freezing time until hideTutorial and disablePanel are
		// called.
		Level l = Start(level: 1);
		Assert.False(l.hud.btnAccelTween.gameObject.activeSelf || l.hud.leftBtn.activeSelf || l.hud.Rings.activeSelf);
		Engine.Run(3);
		Assert.True(l.hud.tutorialPanels[0].activeSelf);
		Assert.Equal(0, Time.timeScale);
		l.hud.hideTutorial(0, 1);
		l.hud.disablePanel(l.hud.tutorialPanels[0]);
		Engine.Run(2);
		Assert.True(l.hud.tutorialPanels[1].activeSelf);
		Assert.True(l.hud.btnAccelTween.gameObject.activeSelf);
		l.hud.onPressAccelerateForward(true);
		Engine.Run(5.5f);
		Assert.True(l.hud.tutorialPanels[3].activeSelf);
		Assert.Equal(0, Time.timeScale);
		l.hud.hideTutorial(3, 4);
		l.hud.disablePanel(l.hud.tutorialPanels[3]);
		Engine.Run(2);
		Assert.True(l.hud.btnToggleControl.gameObject.activeSelf);
		l.hud.onReleaseAccelerateForward();
		l.hud.onPressRespawn(true);
		// With fly mode on, 12 s later panel 6 shows and the throttle is still at 1 although it
		// was released.
		Engine.Run(12);
		Assert.True(l.hud.tutorialPanels[6].activeSelf);
		Assert.Equal(1, l.car.GetComponent<VehicleParent>().accelInput);
		l.hud.hideTutorial(6, 7, 0);
		Engine.Run(4.1f);
		Assert.True(l.hud.tutorialPanels[8].activeSelf);
		l.hud.hideTutorial(8, 9, 0);
		Engine.Run(4.1f);
		// After the last hint, 3.6 s more are enough to complete the level.
		l.hud.hideTutorial(10, 11, 0);
		Engine.Run(3.6f);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, l.game.GetCurrentGameState());
	}

	[Fact]
	public void TutorialMessageShowsAfter2SecondsAndFreezesTheGame()
	{
		Level l = Start();
		l.hud.ShowTutorial("Hold boost");
		// The panel stays hidden at 1.9 s and appears at 2 s, pausing time and muting the music.
		Engine.Run(1.9f);
		Assert.False(l.hud.tutorialPanel.activeSelf);
		Engine.Run(0.1f);
		Assert.True(l.hud.tutorialPanel.activeSelf);
		Assert.Equal("Hold boost", Text(l, "tutorialLabel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, l.sound.GetComponent<AudioSource>().volume);
		// disablePanel hides the panel and restores timeScale to 1.
		l.hud.disablePanel(l.hud.tutorialPanel);
		Assert.False(l.hud.tutorialPanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
		l.hud.tutorialPanels[2].SetActive(true);
		// hideActiveTutorial hides whichever numbered panel is active.
		l.hud.hideActiveTutorial();
		Assert.False(l.hud.tutorialPanels[2].activeSelf);
	}

	[Fact]
	public void CallsForOtherScripts()
	{
		Level l = Start();
		Time.timeScale = 0;
		// AddTime restarts time even when it was frozen, and 64.98 is 5 plus the 59.98 left after
		// the first frame, which the Timer label shows as 59.
		l.hud.AddTime(5);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(64.98f, l.hud.GetRemainingTime(), 3);
		l.hud.ShowRespawnButton(false);
		l.hud.ShowAlert(true);
		Assert.False(l.hud.respawnBtn.activeSelf);
		Assert.True(l.hud.alertSprite.activeSelf);
	}
}
