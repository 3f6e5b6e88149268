/*
 * Drives the in-race HUD and turns on-screen button, tilt and steering-wheel input into calls on
 * the player's VehicleParent. Start reads level settings from UserPrefs, Constants and
 * GameplayScript, resets the static input flags and may launch the first-level tutorial.
 * FixedUpdate then runs every physics step: it applies held inputs, counts the level timer up or
 * down, sets the star rating, and drains or refills the boost bar. The button handlers only set
 * flags, and FixedUpdate acts on those flags on the next step. The tutorial is a chain of
 * coroutines that passes a panel index through currentIndex, hideTutorial and firstLevelTutorial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDMenuEventListner : MonoBehaviour {

	public flyingStrt Counter;
	public UISprite rpmSprite, carHealthSprite, boostSprite;
	public UILabel timerLabel, flipScore;
	public UILabel[] totalScoreOponentArray;
	[HideInInspector]
	public int totolScore_Num;
	public UILabel speedLabel, gearLabel, stuntLabel, rpmlabel;
	GameObject player1;
	public UILabel camheightLabel, camDistanceLabel;
	public GameObject respawnBtn, alertSprite, leftRespawnBtn, tutorialPanel, boostBtn;
	/// <summary>
	/// Two thresholds, as fractions of timePerLevel: at or above [0] the stars are left as they
	/// are, from [1] up to [0] gives two stars, and below [1] gives one.
	/// </summary>
	public float[] timeRatio;
	public float timePerLevel;
    public SteeringWheel SV;
	/// <summary>
	/// Step added to or taken from steer and accel values on each fixed step while a button is
	/// held.
	/// </summary>
	float factor = 0.1f;
	private bool isFlyMode;
	/// <summary>
	/// Camera angle passed to SmoothFollow; it cycles from 1 to 9.
	/// </summary>
	int cameraPosition = 1;
	/// <summary>
	/// Static, so these flags outlive the scene and are seen by other scripts; Start clears most of
	/// them so a new race does not inherit a held button.
	/// </summary>
	public static bool isReverse, isAccel, isLeft, isRight, isBoost, isIgnoreTime;
	public GameObject[] OponentUI_Labels;
	public UILabel[] OponentUI_Number;
	public GameObject Player_UI_Label;
	public UILabel player_CheckPoint;
	public UILabel stunt_Score_text;
	public GameObject Score;
	public UILabel totalScore;
	public GameObject requiredScorePanel;
	public UILabel required_Score;
	GameObject car;
	public GameObject Star1Filled, Star2Filled, Star3Filled;

	//<summary>
	//Variables Requred
	//</summary>
	public static float steerPressedTime = 0.0f;
	public static float accelPressedTime = 0.0f;
	public static float brakePressedTime = 0.0f;
	public static bool isReset = false;
	public static bool isBrakePressed = false;
	private VehicleStats stats;
	private VehicleParent vp;
	private StuntDetect stunt;
	private float time;
	private bool isStuntLabelShown;
	public static bool isTutorialShown, isSpringTutorialShown;
	DeviceOrientation orientation;
	public static bool igonreStuntText;
	private bool isFirstTime = true;
	public static float ignoreStuntTextTime;
	public static bool boostIndicator;
	public static bool respawnIndicator;
	bool soundChanged;
	public GameObject boostArrowIndicator;
	public GameObject respawnArrowIndicator;
	private float gravity = 9.81f; 
	private float movementForce = 50f;
	AudioSource soundManagerAudio;
	bool isUp, isDown, isLeftt, isRightt;
	public GameObject nothing, steerPanel, airPanel;
	[HideInInspector]
	public float startTime;
	public CameraAnimation1 cameras;
	public GameObject tutorial2, tutorial3, enemyBG, timmer;
	/// <summary>
	/// Latch that makes GPS.outOfTime fire once each time the countdown reaches zero.
	/// </summary>
	public bool isOutOfTime;

	[Header ("Tutorial Requirements")]
	public UILabel warningText;
	/// <summary>
	/// Index of the tutorial panel now shown. FixedUpdate also reads it: from 3 to 6 it forces
	/// acceleration on, and above 7 it forces it off.
	/// </summary>
	public int currentIndex;
	public TweenScale btnAccelTween, btnToggleControl;
	public GameObject[] tutorialPanels;
	/// <summary>
	/// Set when a panel was already active as firstLevelTutorial began. It stops the next panel
	/// from opening until hideTutorial clears it.
	/// </summary>
	public bool tutorialCheck, someisActive;
	public GameObject leftBtn, rightBtn, backBtn;
	public GameplayScript GPS;
	public GameObject otherLevelsTutorial;

	[Header ("Rings")]
	public GameObject Rings;
	public UILabel totalcoins, coinsCollected;
	/// <summary>
	/// Rings picked up in this race; addRingCount also credits one coin per ring to GameManager.
	/// </summary>
	public int coinsCollectedForLevels;

	public GameObject stars;

	[Header ("FreeMode")]
	public GameObject Coins;
	public UILabel coinsFreecollected;



	void Start(){
		// Mode 2 shows the free-mode coin counter in place of rings and stars; other modes show
		// stars and show rings only after level 1.
		if (UserPrefs.modeType == 2) {
			Coins.SetActive (true);
			Rings.SetActive(false);
			stars.SetActive (false);
		} else {
			stars.SetActive (true);
			if (UserPrefs.currentLevel > 1) {
				Rings.SetActive (true);
			} else {
				Rings.SetActive(false);
			}
		}
	
		orientation = Input.deviceOrientation;
		isBrakePressed = false;
		isReverse = false;
		isAccel = false;
		isLeft = false;
		isRight = false;
		steerPressedTime = 0.0f;
		accelPressedTime = 0.0f; 
		brakePressedTime = 0.0f;
		isReset = false;
		rpmSprite.fillAmount = 0.0f;
		carHealthSprite.fillAmount = 1.0f;
		car = GPS.playerCar;
		vp = car.GetComponent<VehicleParent>();
		// Episode and level are 1-based, so both are reduced by one to index the time table.
		time = Constants.timePerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel-1];
		timePerLevel = Constants.timePerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel-1];

		totalcoins.text = GPS.switchLevel.levels[UserPrefs.currentLevel - 1].GetComponent<lvlprefs> ().totalRings.ToString ();

		// Mode 1 counts down from the level time; any other mode counts up from zero, so time then
		// holds elapsed seconds.
		if(UserPrefs.modeType == 1)
			timerLabel.text = ((int)time).ToString();
		else
		{
			timerLabel.text = "0";
			time = 0;
		}

		igonreStuntText = true;
		isTutorialShown = false;
		ignoreStuntTextTime = Time.time;
		startTime = Time.time;
		boostIndicator = false;
		boostBtn.GetComponent<TweenScale>().enabled = false;
		boostArrowIndicator.SetActive(false);

		soundManagerAudio = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		// Halved for the length of the race; OnDestroy doubles it back.
		soundManagerAudio.volume = soundManagerAudio.volume / 2;
		SingeltonBase<SubMenusManager>.Instance.SetHud(this.gameObject);

		//Enabling Tutorial for Level 1
		if (UserPrefs.currentEpisode == 1 && UserPrefs.currentLevel == 1) {
			leftBtn.SetActive (false);
			rightBtn.SetActive (false);
			backBtn.SetActive (false);
			btnAccelTween.gameObject.SetActive (false);
			btnToggleControl.gameObject.SetActive (false);
			// Panel 0 is shown after a 3 s wait with a time scale of 0, which freezes the game
			// while the first tip is read.
			StartCoroutine (firstLevelTutorial (0, 0, 3));
		}

		coinsFreecollected.text = UserPrefs.totalCoins.ToString ();

	}

	void OnDestroy()
	{
		if (soundManagerAudio) {
			// Undoes the halving done in Start.
			soundManagerAudio.volume = soundManagerAudio.volume * 2;
		}
	}

	public void addRingCount(){
		coinsCollectedForLevels++;
		coinsCollected.text = coinsCollectedForLevels.ToString ();
		SingeltonBase<GameManager>.Instance.AddCoins (1);
		coinsFreecollected.text = UserPrefs.totalCoins.ToString ();
	}

	void FixedUpdate()
	{
		// Tutorial steps 3 to 6 hold the throttle down for the player, and steps past 7 release
		// it; at exactly 7 the flag is left alone.
		if (currentIndex > 2 && currentIndex < 7) {
			isAccel = true;
		} else if (currentIndex > 7)
			isAccel = false;

		// In air-control mode the car is moved directly in its own local axes at 30 units per
		// second. Only one direction acts per step, and the order of priority is up, down, left,
		// right.
		if(GPS.airControlCheck)
		{
			if(isUp)
				car.transform.Translate(0, Time.deltaTime * 30,0);
			else if(isDown)
				car.transform.Translate(0, Time.deltaTime * -30,0);
			else if(isLeftt)
				car.transform.Translate(Time.deltaTime * -30, 0,0);
			else if(isRightt)
				car.transform.Translate(Time.deltaTime * 30, 0,0);

		}

		// While boostIndicator is set the boost button pulses and its arrow shows; onPressBoost
		// clears the flag.
		if(boostIndicator)
		{
			boostBtn.GetComponent<TweenScale>().enabled = true;
			if(!boostArrowIndicator.activeSelf)
				boostArrowIndicator.SetActive(true);
		}else
		{
			if(!boostIndicator)
			{
				boostBtn.GetComponent<TweenScale>().enabled = false;
				boostArrowIndicator.SetActive(false);
			}
		}

		if(respawnIndicator)
		{
			leftRespawnBtn.GetComponent<TweenScale>().enabled = true;
			if(!respawnArrowIndicator.activeSelf)
				respawnArrowIndicator.SetActive(true);
		}else
		{
				leftRespawnBtn.GetComponent<TweenScale>().enabled = false;
				respawnArrowIndicator.SetActive(false);
		}

		// The timer runs only in the GAMEPLAY state, so pausing or a finished race stops it.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
			if (UserPrefs.modeType == 1) {

				time -= Time.deltaTime;

				if (time > 0)
					isOutOfTime = false;
				if (time > 0) {

					// Example: with timePerLevel 100, time 40 and timeRatio {0.6, 0.3}, the ratio
					// 0.4 falls between the two thresholds, so two stars are given.
					if (time / timePerLevel < timeRatio [0] && time / timePerLevel >= timeRatio [1]) {
						UserPrefs.starsForCurrentLevel = 2;
						Star1Filled.SetActive (true);
						Star2Filled.SetActive (true);
						Star3Filled.SetActive (false);
					} else if (time / timePerLevel < timeRatio [1]) {
						UserPrefs.starsForCurrentLevel = 1;
						Star1Filled.SetActive (true);
						Star2Filled.SetActive (false);
						Star3Filled.SetActive (false);
					}
				} else if (!isOutOfTime) {
					GPS.outOfTime ();
					isOutOfTime = true;
				}
			} else {
				time = time + Time.deltaTime;
			}

			// A countdown can step below zero, and the label then shows 0 in place of a negative
			// number.
			if (time >= 0) {
				timerLabel.text = ((int)time).ToString ();
			} else
				timerLabel.text = "0";
		}
		
		// accelerometerFactor picks the steering source: 2 means the left and right buttons, 1
		// means device tilt, 0 means the on-screen SteeringWheel.
		if(UserPrefs.accelerometerFactor == 2)
		{

			if(isLeft)
			{
					
				Debug.Log(isLeft);
				steerPressedTime = Mathf.MoveTowards(steerPressedTime, -1,0.05f);
				if (vp != null)
				{
					// Steer moves 0.1 per fixed step toward full lock, so it takes about ten steps
					// to go from centre to full left.
					vp.SetSteer(vp.steerInput > -1 ? vp.steerInput - factor : -1);
				}
			}
			else if(isRight)
			{
				steerPressedTime = Mathf.MoveTowards(steerPressedTime, 1,0.05f);
				if (vp != null)
				{
					vp.SetSteer(vp.steerInput < 1 ? vp.steerInput + factor : 1);
				}
			}
		}else if(UserPrefs.accelerometerFactor == 1)
		{
			if (vp != null)
			{
				// Dead zone: tilt below 0.1 in either direction gives straight ahead. Example:
				// acceleration.x 0.3 gives steer 0.45, while 0.05 gives 0.
				if(Input.acceleration.x*2 < -0.2f || Input.acceleration.x*2 > 0.2f)
				{
					vp.SetSteer(Input.acceleration.x*1.5f);
				}else
				{
					vp.SetSteer(0);
				}
			}
		}else if(UserPrefs.accelerometerFactor == 0)
		{
			if (vp != null)
			{
				vp.SetSteer(SV.GetInput());
			}
		}
		
		if(isAccel)
		{
			if (accelPressedTime <= 1)
			{
				accelPressedTime += factor;
			}
			if (vp != null)
			{
				vp.SetAccel(1);	
			}
		}  
		else if(isReverse)
		{
			if (accelPressedTime >= -1)
			{
				accelPressedTime -= factor;
			}
			if (vp != null)
			{
				vp.SetBrake(1);
			}

		}
		else if(!isAccel && !isReverse)
		{
			// With neither pedal held, the ramp value falls back toward -1 by 0.1 per step.
			accelPressedTime = Mathf.MoveTowards(accelPressedTime, -1,0.1f);
		}
		
		// Boost needs charge left in the bar. While it runs it turns on motion blur, holds full
		// throttle and adds 0.25 to forward velocity on every step.
		if(isBoost && boostSprite.fillAmount > 0)
		{
			Camera.main.GetComponent<MotionBlur>().enabled = true;
			if (vp != null)
			{
				vp.SetBoost(true);
			}
			if (vp != null)
			{
				vp.SetAccel(1);
			}
			car.GetComponent<Rigidbody>().velocity += car.transform.forward*0.25f;
			// At 50 fixed steps per second, a full bar lasts 200 steps, which is 4 s; refilling at
			// 0.0005 per step takes 2000 steps.
			boostSprite.fillAmount -= 0.005f;
		}else if(!isBoost)
		{
			if(boostSprite.fillAmount < 1)
				boostSprite.fillAmount += 0.0005f;
		}else if(boostSprite.fillAmount <= 0)
		{
			isBoost = false;
			Camera.main.GetComponent<MotionBlur>().enabled = false;
			if (vp != null)
			{
				vp.SetBoost(false);
			}
		}
	}
	
	public void onClickPauseButton()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		// Freezes physics and coroutines that use scaled time until something sets timeScale back
		// to 1.
		Time.timeScale = 0;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSED);
	}

	public void onClickCameraButton()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		cameraPosition ++;
		// Example: after angle 9 the next click returns to angle 1.
		if(cameraPosition > 9)
		{
			cameraPosition = 1;
		}
		
		Camera.main.GetComponent<SmoothFollow>().SetCameraAngle(cameraPosition);		
	}

	//Console Controls
	public void onPressRespawn(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		respawnIndicator = false;
		isFlyMode = ! isFlyMode;

		if(isFlyMode)
		{
			btnToggleControl.gameObject.GetComponent<UIButton>().normalSprite = "drive-mode";
			btnToggleControl.gameObject.GetComponent<UIButton>().pressedSprite = "drive-mode";

		}else
		{
			btnToggleControl.gameObject.GetComponent<UIButton>().normalSprite = "fly-mode (2)";
			btnToggleControl.gameObject.GetComponent<UIButton>().pressedSprite = "fly-mode (2)";
		}

		// The button's isFlyMode flag and the car's ModeSwitcher state are toggled separately, so
		// they stay in step only while both always toggle together.
		GameObject.FindGameObjectWithTag("Player").GetComponent<ModeSwitcher>().SwitchControl();

		// Tutorial step 4 asks for this button. Passing it stops the highlight and moves to step
		// 5, and the ++ takes effect before hideTutorial runs, so it hides 4 and starts 5. It then
		// turns on AI mode on the car.
		if (currentIndex == 4) {
			btnToggleControl.enabled = false;
			btnToggleControl.gameObject.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
			btnToggleControl.gameObject.GetComponentInChildren <UISprite> ().color = (Color.white);
			hideTutorial(currentIndex, currentIndex+=1);
			GPS.playerCar.GetComponent <ModeSwitcher> ().AiModeTurnOn ();
		}

		if (UserPrefs.currentLevel == 1 && UserPrefs.currentEpisode == 1) {
			btnToggleControl.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Flips the same flag and sprites as onPressRespawn but does not call SwitchControl.
	/// </summary>
	public void changeFlySprite()
	{
		isFlyMode = ! isFlyMode;

		if(isFlyMode)
		{
			btnToggleControl.gameObject.GetComponent<UIButton>().normalSprite = "drive-mode";
			btnToggleControl.gameObject.GetComponent<UIButton>().pressedSprite = "drive-mode";

		}else
		{
			btnToggleControl.gameObject.GetComponent<UIButton>().normalSprite = "fly-mode (2)";
			btnToggleControl.gameObject.GetComponent<UIButton>().pressedSprite = "fly-mode (2)";
		}
	}

	public void onPressAccelerateBack(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		isReverse = true;
		if (vp != null)
		{
			vp.SetEbrake(0);
		}
	}
	
	public void onReleaseAccelerateBack()
	{
		isReverse = false;
		if (vp != null)
		{
			vp.SetBrake(0);
		}
	}
	
	public void onPressAccelerateForward(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		if (vp != null)
		{
			vp.SetEbrake(0);
		}
		isAccel = true;

		// Tutorial step 1 waits for the accelerator; pressing it clears the green highlight and
		// moves on to step 2.
		if (currentIndex == 1) {
			btnAccelTween.gameObject.GetComponentInChildren <UISprite> ().color = (Color.white);
			btnAccelTween.enabled = false;
			hideTutorial (currentIndex, currentIndex += 1);
		}

		// Lowers the music by 20% once per press, and soundChanged stops a second press from
		// lowering it again.
		if(!soundChanged)
		{
			soundManagerAudio.volume = soundManagerAudio.volume - (soundManagerAudio.volume * 0.2f);
			soundChanged = true;
		}
	}

	public void onReleaseAccelerateForward()
	{
		if(soundChanged)
		{
			// Dividing by 0.8 reverses the 20% cut: for example 0.5 goes to 0.4 on press and back
			// to 0.5 on release.
			soundManagerAudio.volume = soundManagerAudio.volume / 0.8f;
			soundChanged = false;
		}

		isAccel = false;
		if (vp != null)
		{
			vp.SetAccel(0);
		}
	}
	
	public void onPressBrake(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		isBrakePressed = true;
		if (vp != null)
		{
			vp.SetEbrake(1);
		}
	}
	
	public void onReleaseBrake()
	{
		isBrakePressed = false;
		if (vp != null)
		{
			vp.SetEbrake(0);
		}
	}

	public void onPressBoost(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		if(boostSprite.fillAmount > 0)
		{
			// Boost also sets isAccel, so the throttle stays on while boost is held;
			// onReleaseBoost clears both.
			isBoost = true;
			isAccel = true;
		}

		boostIndicator = false;
		boostBtn.GetComponent<TweenScale>().enabled = false;
		boostArrowIndicator.SetActive(false);
	}


	public void OnPressUp()
	{
		isUp = true;
	}

	public void OnReleaseUp()
	{
		isUp = false;
	}

	public void OnPressDown()
	{
		isDown = true;
	}

	public void OnReleaseDown()
	{
		isDown = false;
	}

	public void OnPressLeft()
	{
		isLeftt = true;
	}

	public void OnReleaseLeft()
	{
		isLeftt = false;
	}

	public void OnPressRight()
	{
		isRightt = true;
	}

	public void OnReleaseRight()
	{
		isRightt = false;
	}

	public void onReleaseBoost()
	{
		isBoost = false;
		Camera.main.GetComponent<MotionBlur>().enabled = false;
		isAccel = false;
		if (vp != null)
		{
			vp.SetAccel(0);
		}
		if (vp != null)
		{
			vp.SetBoost(false);
		}
	}
	
	public void onPressTurnLeft(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		isLeft = true;
	}
	
	public void onReleaseTurnLeft()
	{
		// Clears the ramp and centres the wheel at once, not gradually.
		steerPressedTime = 0;
		isLeft = false;
		if (vp != null)
		{
			vp.SetSteer(0);
		}
	}
	
	public void onPressTurnRight(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.GAMEPLAY)
			return;
		
		isRight = true;
	}
	
	public void onReleaseTurnRight()
	{
		steerPressedTime = 0;
		isRight = false;
		if (vp != null)
		{
			vp.SetSteer(0);
		}
	}
	
	public void onClickIncHeight(bool isDown)
	{
	}
	
	public void onClickDecHeight()
	{
	}
	
	public void onClickIncDistance(bool isDown)
	{
	}

	public void onClickDecDistance()
	{
	}
	
	public void AddTime(float time)
	{
		// Also resumes time, so it can be called from a frozen prompt.
		Time.timeScale = 1;
		this.time += time;
	}
	
	public void ShowRespawnButton(bool show)
	{
		respawnBtn.SetActive(show);
	}
	
	public void ShowAlert(bool show)
	{
		alertSprite.SetActive(show);
	}

	/// <summary>
	/// In count-up modes this is elapsed time, not time remaining.
	/// </summary>
	public float GetRemainingTime()
	{
		return time;
	}

	public void ShowTutorial(string tutorialText)
	{
		StartCoroutine(showTutoralAfterDelay(tutorialText));
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the 2 s delay does not pass while timeScale is 0. The
	/// panel then freezes the game until disablePanel resumes it.
	/// </summary>
	IEnumerator showTutoralAfterDelay(string tutorialText)
	{
		yield return new WaitForSeconds(2);
		tutorialPanel.SetActive(true);
		GPS.disableAllAudio ();
		tutorialPanel.transform.FindChild("tutorialLabel").GetComponent<UILabel>().text = tutorialText;
		Time.timeScale = 0;
	}

	/// <summary>
	/// Hides one panel and, unless next is -1, queues the next panel after 2 s at normal time
	/// scale. Example: hideTutorial(currentIndex, currentIndex += 1) with currentIndex 1 hides
	/// panel 1, sets currentIndex to 2 and starts panel 2.
	/// </summary>
	public void hideTutorial(int current, int next)
	{
		tutorialPanels [current].SetActive (false);
		someisActive = false;

		if(next != -1)
			StartCoroutine(firstLevelTutorial(next, 1, 2));
	}

	/// <summary>
	/// Same as the two-argument form, but with a chosen delay before the next panel.
	/// </summary>
	public void hideTutorial(int current, int next, float time)
	{
		tutorialPanels [current].SetActive (false);
		someisActive = false;

		if(next != -1)
			StartCoroutine(firstLevelTutorial(next, 1, time));
	}

	public void hideActiveTutorial()
	{
		foreach(GameObject panel in tutorialPanels)
		{
			if(panel.activeInHierarchy)
			{
				panel.SetActive(false);
			}
		}
	}

	void updateStars()
	{
	}

	public void increaseCamSettings()
	{
		// UIEventTrigger.current is the NGUI trigger that fired, so one handler serves all four
		// plus buttons by reading its name. Each label is looked up by name on every click.
		if(UIEventTrigger.current.name == "HPlus")
		{
			Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height ++;
			GameObject.Find ("HText").GetComponent<UILabel>().text = ("Height : "+Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height);
		}else if(UIEventTrigger.current.name == "DPlus")
		{
			Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance ++;
			GameObject.Find ("DText").GetComponent<UILabel>().text = ("Distance : "+Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance);
		}else if(UIEventTrigger.current.name == "FPlus")
		{
			Camera.main.farClipPlane += 10;
			GameObject.Find ("FText").GetComponent<UILabel>().text = ("Far : "+Camera.main.farClipPlane);
		}
		else if(UIEventTrigger.current.name == "FOVPlus")
		{
			Camera.main.fieldOfView ++;
			GameObject.Find ("FOVText").GetComponent<UILabel>().text = ("FOV : "+Camera.main.fieldOfView);
		}
	}
	
	public void decreaseCamSettings()
	{
		
		if(UIEventTrigger.current.name == "HMinus")
		{
			Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height --;
			GameObject.Find ("HText").GetComponent<UILabel>().text = ("Height : "+Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height);
		}else if(UIEventTrigger.current.name == "DMinus"){
			Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance --;
			GameObject.Find ("DText").GetComponent<UILabel>().text = ("Distance : "+Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance);
		}else if(UIEventTrigger.current.name == "FMinus")
		{
			Camera.main.farClipPlane -= 10;
			GameObject.Find ("FText").GetComponent<UILabel>().text = ("Far : "+Camera.main.farClipPlane);
		}
		else if(UIEventTrigger.current.name == "FOVMinus")
		{
			Camera.main.fieldOfView --;
			GameObject.Find ("FOVText").GetComponent<UILabel>().text = ("FOV : "+Camera.main.fieldOfView);
		}
	}
	
	public void disablePanel(GameObject panel)
	{
		// Closes a frozen prompt, clears the camera's off flag and resumes normal time.
		cameras.camOffCheck = false;
		panel.SetActive(false);
		Time.timeScale = 1;

	}

	/// <summary>
	/// Fills the rival slots in list order, so OponentUI_Labels and OponentUI_Number must have at
	/// least as many entries as rivals.
	/// </summary>
	public void addAllOponent(List<GameObject> rivals)
	{
		int i = 0;
		foreach(GameObject obj in rivals)
		{
			OponentUI_Labels[i].gameObject.SetActive (true);
			OponentUI_Number[i].gameObject.SetActive(true);
			OponentUI_Number[i].text = " " + obj.GetComponent<OponentController>().CheckPoint_Collected;
			i++;
		}
	}

	/// <summary>
	/// Relies on the rivals list having the same order it had in addAllOponent, so each number
	/// stays beside the same rival.
	/// </summary>
	public void update_Checkpoint(List<GameObject> rivals)
	{
		int i = 0;
		foreach(GameObject obj in rivals)
		{
			OponentUI_Number[i++].text = (" " + obj.GetComponent<OponentController>().CheckPoint_Collected);
		}
	}

	public void player_Score_Update()
	{
		Player_UI_Label.SetActive (true);
		player_CheckPoint.gameObject.SetActive (true);
		player_CheckPoint.text = GPS.playerCar.GetComponent<CarControllerGeneric>().checkPoint_Collected.ToString ();
	}

	public void updateTotalScore(int score)
	{
		// The score panel appears in any stunt-mode level, but points are added only when
		// StuntsCheck is set.
		if (GPS.levelData.type == LevelsData.LevelType.StuntMode) {
			Score.SetActive (true);
			totalScore.gameObject.SetActive (true);
			if (GPS.levelData.StuntsCheck) {
				totolScore_Num = totolScore_Num + score;
				totalScore.text = totolScore_Num.ToString ();
			}
		}
	}

	public void setRequiredStuntScore(int score)
	{
		requiredScorePanel.SetActive (true);
		required_Score.gameObject.SetActive (true);
		required_Score.text = "Target Score : " + score;
	}

	public void update_Stunt_Score(string text)
	{
		if (GPS.levelData.type == LevelsData.LevelType.StuntMode) {
			if (GPS.levelData.StuntsCheck) {
				stunt_Score_text.gameObject.SetActive (true);
				stunt_Score_text.text = text;
			}
		}
	}

	/// <summary>
	/// Each call starts its own 3 s timer, and when that timer ends it hides the label whatever
	/// text it then shows.
	/// </summary>
	public IEnumerator disableStuntScore()
	{
		yield return new WaitForSeconds (3.0f);
		stunt_Score_text.gameObject.SetActive (false);
	}

	public void runDisableStuntScore()
	{
		StartCoroutine(disableStuntScore ());
	}

	public IEnumerator disableFlipScore()
	{
		yield return new WaitForSeconds (3.0f);
		flipScore.gameObject.SetActive (false);
	}

	public void runDisableFlipScore()
	{
		StartCoroutine(disableFlipScore ());
	}

	public void updateFlipScore(string fscore)
	{
		flipScore.gameObject.SetActive (true);
		flipScore.text = fscore;
	}
		

	/// <summary>
	/// Runs one tutorial step. It checks for an open panel before waiting, then shows panel
	/// tutorialnum with the given time scale and records it in currentIndex. Some steps advance on
	/// their own (2, 5, 7, 9). Step 3 freezes time, and steps 1 and 4 wait for a button press. Step
	/// 11 ends the level.
	/// </summary>
	IEnumerator firstLevelTutorial(int tutorialnum, float timescale, float time)
	{
		foreach(GameObject panel in tutorialPanels)
		{
			if(panel.activeInHierarchy)
			{
				someisActive = true;
			}
		}

			// Scaled time: if an earlier step left timeScale at 0, this wait does not end until
			// time resumes.
			yield return new WaitForSeconds (time);
			if (!someisActive) {
				tutorialCheck = true;
				tutorialPanels [tutorialnum].SetActive (true);
				Time.timeScale = timescale;
				
			if (tutorialnum == 1) {
				btnAccelTween.gameObject.SetActive (true);
				btnAccelTween.enabled = true;
				btnAccelTween.gameObject.GetComponentInChildren <UISprite> ().color = (Color.green);
			}
				currentIndex = tutorialnum;
				if (tutorialnum == 2) {
					yield return new WaitForSeconds (1.5f);
					hideTutorial (currentIndex, currentIndex += 1);
				} else if (tutorialnum == 3) {
					Time.timeScale = 0;
				} else if (tutorialnum == 4) {
					btnToggleControl.gameObject.SetActive (true);
					btnToggleControl.enabled = true;
					btnToggleControl.gameObject.GetComponentInChildren <UISprite> ().color = (Color.green);
				} else if (tutorialnum == 5) {
					// Panel 5 is hidden after 4 s without starting the next step, and panel 6
					// follows 4 s later. The ++ changes only the local copy; currentIndex becomes
					// 6 when panel 6 opens.
					yield return new WaitForSeconds (4.0f);
					hideTutorial (tutorialnum, -1);
					yield return new WaitForSeconds (4.0f);
					hideTutorial (tutorialnum, tutorialnum += 1);
				} else if (tutorialnum == 7 || tutorialnum == 9) {
					yield return new WaitForSeconds (2.0f);
					hideTutorial (tutorialnum, tutorialnum += 1);
				} else if (tutorialnum == 11) {
					yield return new WaitForSeconds (3.0f);
					// Last tutorial step: the level is completed 3 s after panel 11 appears.
					GPS.levelCompleted (0.5f);
				}
			}
	}

}
