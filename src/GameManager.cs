/*
 * Scene singleton holding the game state, which starts as LOADING, the enum's first value.
 * ChangeState plays the button click on the sound manager's effects source when asked, then stores
 * the new state; AddCoins adds to the UserPrefs coin total.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState { LOADING, GAMEPLAY, PAUSED, LEVELFAILED, LEVELCOMPLETE }
	public enum SoundState { BUTTONCLICKSOUND }

	GameState currentState;

	public GameState GetCurrentGameState()
	{
		return currentState;
	}

	public void ChangeState(SoundState sound, GameState state)
	{
		if (sound == SoundState.BUTTONCLICKSOUND)
			SingeltonBase<SoundManager>.Instance.gamePlayEffectsSource.PlayOneShot(SingeltonBase<SoundManager>.Instance.buttonClick);
		currentState = state;
	}

	public void AddCoins(int coins)
	{
		UserPrefs.totalCoins += coins;
	}
}
