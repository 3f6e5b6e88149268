/*
 * Tests the guards and branches behind the jobs in JobTests, building levels through
 * JobTests.Start and reading labels through its Text helper. They cover input ignored while
 * paused, the free mode, the countdown skip, the one-shot health trigger, the surface's drag cap
 * and friction types, an empty boost bar, camera wrap-around, and the tilt and wheel steering
 * modes. The scoring checks change levelData directly to select a branch.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void ControlsAndTheClockWaitForGameplay()
	{
		Level l = JobTests.Start();
		// The game is paused first; resetting timeScale to 1 does not resume it, so every later
		// press is ignored and the clock stays at 59.
		l.hud.onClickPauseButton();
		l.hud.onPressAccelerateForward(true);
		l.hud.onPressBoost(true);
		l.hud.onPressRespawn(true);
		l.hud.onClickCameraButton();
		Time.timeScale = 1;
		Engine.Run(1);
		Assert.Equal(0, l.car.GetComponent<VehicleParent>().accelInput);
		Assert.Equal(1, l.hud.boostSprite.fillAmount);
		Assert.False(l.gameplay.airControlCheck);
		Assert.Equal("(0, 3, -6)", l.camera.transform.position.ToString());
		Assert.Equal("59", JobTests.Text(l, "Timer"));
	}

	[Fact]
	public void FreeModeShowsCoinsAndCountsUp()
	{
		// Mode 2 shows coins instead of rings and stars, and its clock counts up: 1.5 s shows 1.
		Level l = JobTests.Start(mode: 2);
		Assert.True(l.hud.Coins.activeSelf);
		Assert.False(l.hud.Rings.activeSelf || l.hud.stars.activeSelf);
		Engine.Run(1.5f);
		Assert.Equal("1", JobTests.Text(l, "Timer"));
	}

	[Fact]
	public void TapSkipsTheCountdownOnlyOnceTheCarIsFound()
	{
		Level l = JobTests.Start();
		l.intro.StartAnimation();
		// A tap right after StartAnimation does nothing; a tap at 0.3 s ends the countdown and
		// releases the car.
		Engine.Tap();
		Engine.Run(0.3f);
		Assert.True(l.intro.gameObject.activeSelf);
		Engine.Tap();
		Assert.False(l.intro.gameObject.activeSelf);
		Assert.False(l.car.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void HealthTriggerIgnoresOtherCollidersAndFiresOnce()
	{
		Level l = JobTests.Start();
		Collider trigger = JobTests.Find(l, "HealthTrigger").GetComponent<Collider>();
		// A collider that is not a car leaves the trigger enabled and the player's health at 10.
		Engine.Enter(trigger, JobTests.Find(l, "Surface").GetComponent<Collider>());
		Assert.True(trigger.enabled);
		Assert.Equal(10, l.car.GetComponent<RacerControl>().totalHealth);
		Engine.Enter(trigger, l.car.GetComponentInChildren<Collider>());
		// The player's car fires the trigger first and drops to 5; the rival arriving afterwards
		// finds it disabled and keeps 10.
		Engine.Enter(trigger, l.rival.GetComponentInChildren<Collider>());
		Assert.Equal(5, l.car.GetComponent<RacerControl>().totalHealth);
		Assert.Equal(10, l.rival.GetComponent<RacerControl>().totalHealth);
	}

	[Fact]
	public void SurfaceDragsOnlyPlayer2CarsUpTo3AndByItsType()
	{
		Level l = JobTests.Start();
		Collider surface = JobTests.Find(l, "Surface").GetComponent<Collider>();
		l.car.GetComponent<Rigidbody>().drag = 1;
		Engine.Enter(surface, l.car.GetComponentInChildren<Collider>());
		Engine.Enter(surface, l.rival.GetComponentInChildren<Collider>());
		// After 5 s the rival's drag stops between 3 and 3.11, while the player's car keeps its
		// drag of 1 even after leaving.
		Engine.Run(5);
		Engine.Exit(surface, l.car.GetComponentInChildren<Collider>());
		Assert.Equal(1, l.car.GetComponent<Rigidbody>().drag);
		Assert.InRange(l.rival.GetComponent<Rigidbody>().drag, 3, 3.11f);
		// Surface type 2 gives friction 0.5 and type 3 gives 0, once a frame has run.
		SurfaceManager mud = new GameObject("Mud").AddComponent<SurfaceManager>(), road = new GameObject("Road").AddComponent<SurfaceManager>();
		mud.surfaceType = 2;
		road.surfaceType = 3;
		Engine.Frame();
		Assert.Equal(new[] { 0.5f, 0 }, new[] { mud.friction, road.friction });
	}

	[Fact]
	public void BoostEndsWhenTheBarIsEmpty()
	{
		Level l = JobTests.Start();
		// A bar at 0.01 empties within 0.1 s, which ends boost, motion blur and the car's boost
		// input.
		l.hud.boostSprite.fillAmount = 0.01f;
		l.hud.onPressBoost(true);
		Engine.Run(0.1f);
		Assert.False(HUDMenuEventListner.isBoost);
		Assert.False(l.camera.GetComponent<MotionBlur>().enabled);
		Assert.False(l.car.GetComponent<VehicleParent>().boostButton);
	}

	[Fact]
	public void CameraGoesFromViewpoint9BackTo1()
	{
		Level l = JobTests.Start();
		// Eight clicks reach the ninth viewpoint at (0, 15, −5), and one more click wraps to the
		// first at (0, 3, −6).
		for (int i = 0; i < 8; i++)
			l.hud.onClickCameraButton();
		Engine.Frame();
		Assert.Equal("(0, 15, -5)", l.camera.transform.position.ToString());
		l.hud.onClickCameraButton();
		Engine.Frame();
		Assert.Equal("(0, 3, -6)", l.camera.transform.position.ToString());
	}

	[Fact]
	public void TiltSteersOnlyPastTheDeadZone()
	{
		Level l = JobTests.Start(steering: 1);
		// With tilt steering, a tilt of 0.4 steers 0.6, and a tilt of −0.09 is inside the dead
		// zone and steers 0.
		Input.acceleration = new Vector3(0.4f, 0, 0);
		Engine.Frame();
		Assert.Equal(0.6f, l.car.GetComponent<VehicleParent>().steerInput, 3);
		Input.acceleration = new Vector3(-0.09f, 0, 0);
		Engine.Frame();
		Assert.Equal(0, l.car.GetComponent<VehicleParent>().steerInput);
	}

	[Fact]
	public void WheelSteersWhileDraggedAndSpringsBack()
	{
		Level l = JobTests.Start(steering: 0);
		l.hud.SV.OnPress(true);
		// With wheel steering, dragging 45 units steers 0.5, and after release the wheel springs
		// back to 0 within 0.3 s.
		l.hud.SV.OnDrag(new Vector2(45, 0));
		Engine.Frame();
		Assert.Equal(0.5f, l.car.GetComponent<VehicleParent>().steerInput, 3);
		l.hud.SV.OnPress(false);
		Engine.Run(0.3f);
		Assert.Equal(0, l.car.GetComponent<VehicleParent>().steerInput);
	}

	[Fact]
	public void StuntScoresCountOnlyInAStuntLevelThatChecksStunts()
	{
		Level l = JobTests.Start();
		// With stunt checks off the score panel shows; with checks on in CheckpointMode neither
		// the score nor the stunt text shows and the total reads 0.
		l.gameplay.levelData.StuntsCheck = false;
		l.hud.updateTotalScore(100);
		l.hud.update_Stunt_Score("Roll");
		Assert.True(l.hud.Score.activeSelf);
		l.gameplay.levelData.StuntsCheck = true;
		l.gameplay.levelData.type = LevelsData.LevelType.CheckpointMode;
		l.hud.Score.SetActive(false);
		l.hud.updateTotalScore(100);
		l.hud.update_Stunt_Score("Roll");
		Assert.False(l.hud.Score.activeSelf || l.hud.stunt_Score_text.gameObject.activeSelf);
		Assert.Equal(0, l.hud.totolScore_Num);
	}
}
