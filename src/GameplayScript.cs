/*
 * Ends the level through GameManager: outOfTime sets LEVELFAILED at once, while levelCompleted
 * starts a coroutine that waits the given seconds before setting LEVELCOMPLETE. Both play the
 * button click via ChangeState. disableAllAudio sets to 0 the volume of each AudioSource that
 * FindObjectsOfType returns.
 */
using UnityEngine;
using System.Collections;

public class GameplayScript : MonoBehaviour {

	public GameObject playerCar;
	public LevelsData levelData;
	public SwitchLevel switchLevel;
	public bool airControlCheck;

	public void outOfTime()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELFAILED);
	}

	public void levelCompleted(float delay)
	{
		StartCoroutine(completeLevel(delay));
	}

	IEnumerator completeLevel(float delay)
	{
		yield return new WaitForSeconds(delay);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
	}

	public void disableAllAudio()
	{
		foreach (AudioSource source in FindObjectsOfType<AudioSource>())
			source.volume = 0;
	}
}
