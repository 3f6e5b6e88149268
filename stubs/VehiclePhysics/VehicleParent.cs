// Stand-in for the vehicle-physics asset: the car keeps the inputs it is given; no wheels are simulated.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
	public float accelInput, brakeInput, ebrakeInput, steerInput;
	public bool boostButton;

	public void SetAccel(float f) { accelInput = f; }

	public void SetBrake(float f) { brakeInput = f; }

	public void SetEbrake(float f) { ebrakeInput = f; }

	public void SetSteer(float f) { steerInput = f; }

	public void SetBoost(bool b) { boostButton = b; }
}

public class GasMotor : MonoBehaviour
{
	public float power;
}

public class StuntDetect : MonoBehaviour
{
}
