/*
 * Plays a timed intro before the race starts. StartAnimation activates this object and runs anim,
 * which takes the player car from GPS, moves this object to the car's pose, holds the car
 * kinematic and steps through points[0] to points[3] with countdown sounds, waitToSwitch seconds
 * apart. SkipTime ends the intro, either at the end of anim or on a tap once dataloaded is set. It
 * releases the car, clears the accelerator flags, hides this object and calls startRace.
 */
using UnityEngine;
using System.Collections;

public class CameraAnimation1 : MonoBehaviour {

	public float waitToSwitch = 2;
	public GameObject SwitchCamera1;
	public GameObject SwitchCamera2;

	GameObject skidSound;
	GameObject engine;
	public GameObject[] points;
	float pitchVal;
	AudioSource engineSource;
	
	GameObject playerCar;
	
	VehicleParent vp;

	bool isIncreament = true;
	public GameObject[] arrows;

	public GameObject text1,text2;
	public GameObject Camera1,Camera2;
	public GameObject text3;

	public GameObject three;
	public GameObject two;
	public GameObject one;

	private bool dataloaded;
	private bool animStarted;
	
	/// <summary>
	/// If the object is active at load without StartAnimation having run, Start goes straight to
	/// the race.
	/// </summary>
	private void Start()
	{
		// Where StartAnimation first activates this object, Start runs after the countdown began.
		if (animStarted)
			return;
		dataloaded = false;
		SingeltonBase<SoundManager>.Instance.gamePlayBGSound = SingeltonBase<SoundManager>.Instance.GamePlayMusic;
		SkipTime ();

		SingeltonBase<SoundManager>.Instance.gamePlayBGSound = SingeltonBase<SoundManager>.Instance.GamePlayMusic;
		SkipTime ();

	}
	
	void Update()
	{
	

		// engineSource is set only by anim and cleared by SkipTime. Pitch rises 0.025 per frame,
		// so from 0 it reaches the cap of 3 in 120 frames, and it falls 0.02 per frame after the
		// last point.
		if (engineSource != null) {

			if (isIncreament) {
				pitchVal = Mathf.Clamp(pitchVal + (0.025f), 0, 3);
			} else {
				pitchVal = Mathf.Clamp(pitchVal - (0.02f), 0, 3);
			}
			engineSource.pitch = pitchVal;
		}

		if (Input.GetMouseButtonUp (0)) {

			// A tap skips only after anim has found the player car and set vp and playerCar.
			if(dataloaded)
			{
				SingeltonBase<SoundManager>.Instance.gamePlayBGSound = SingeltonBase<SoundManager>.Instance.GamePlayMusic;
				SkipTime ();
			}
		}
	}
	

	void SkipTime () {
		points[3].SetActive(false);
		// vp and playerCar are still unset when Start calls this before anim has run, hence the
		// checks.
		if(vp)
		{
			vp.SetAccel(0);
			vp.SetBrake(0);
			vp.SetEbrake(1);
		}
		
		UserPrefs.isAccelaratorPressed = false;
		HUDMenuEventListner.isAccel = false;
		
		if(playerCar)
		{
			playerCar.GetComponent<Rigidbody>().isKinematic = false;
		}
		
		engineSource = null;

		camOffCheck = true;
		// Deactivating the object also stops anim, so an intro skipped by a tap does not reach
		// SkipTime a second time.
		gameObject.SetActive (false);
		if (GPS.levelData)
		{
			GPS.levelData.startRace ();
		}
	}
	public bool camOffCheck;
	public GameplayScript GPS;
	IEnumerator anim () {
		// Waits until a later frame before reading GPS.playerCar.
		yield return new WaitForSeconds(0);
		
		playerCar=GPS.playerCar;
		vp=playerCar.GetComponent<VehicleParent>();
		vp.SetAccel(1);
		vp.SetBrake(1);
		UserPrefs.isAccelaratorPressed = true;
		HUDMenuEventListner.isAccel = true;
		
		transform.position = playerCar.transform.position;
		transform.rotation = playerCar.transform.rotation;
		
		points[0].SetActive(true);
		skidSound = playerCar.transform.FindChild("tirescreech").gameObject;
		engine = playerCar.GetComponent<CarControllerGeneric>().engine;
		engineSource = engine.GetComponent<AudioSource>();
		skidSound.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		
		playerCar.GetComponent<Rigidbody>().isKinematic = true;

		dataloaded = true;
		SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.countDown);
		// With waitToSwitch at 2, points[1] shows at about 2.2 s, points[2] at 4.2 s, points[3] at
		// 6.2 s, and SkipTime runs at 8.2 s.
		yield return new WaitForSeconds(waitToSwitch);
		
		
		points[0].SetActive(false);
		points[1].SetActive(true);
		SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.countDown);
		yield return new WaitForSeconds(waitToSwitch);
		
		points[1].SetActive(false);
		points[2].SetActive(true);
		SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.countDown);
		yield return new WaitForSeconds(waitToSwitch);

		points[2].SetActive(false);
		points[3].SetActive(true);
		skidSound.SetActive(true);
		isIncreament=false;
		SingeltonBase<SoundManager>.Instance.gamePlayBGSound = SingeltonBase<SoundManager>.Instance.GamePlayMusic;
		yield return new WaitForSeconds(waitToSwitch);
	

		SkipTime();
	}
	
	public void StartAnimation () {
		// Set before activation so that Start, if it runs now, returns without skipping.
		animStarted = true;
		gameObject.SetActive(true);
		StartCoroutine("anim");
	}
}
