/*
 * Holds a level's type and stunts flag; startRace sets the game state to GAMEPLAY, playing the
 * click.
 */
using UnityEngine;

public class LevelsData : MonoBehaviour
{
	public enum LevelType { StuntMode, CheckpointMode }

	public LevelType type;
	public bool StuntsCheck;

	public void startRace()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
	}
}
