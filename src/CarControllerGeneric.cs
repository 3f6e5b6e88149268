using UnityEngine;

public class CarControllerGeneric : MonoBehaviour
{
	// The car's engine: its GasMotor and engine AudioSource.
	public GameObject engine;
	public int checkPoint_Collected;
}
