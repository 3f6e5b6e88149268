using UnityEngine;

public class ModeSwitcher : MonoBehaviour
{
	public GameplayScript GPS;
	bool isAiMode;

	// Toggles the car between driving and flying.
	public void SwitchControl()
	{
		GPS.airControlCheck = !GPS.airControlCheck;
	}

	public void AiModeTurnOn()
	{
		isAiMode = true;
	}

	void FixedUpdate()
	{
		if (isAiMode)
			GetComponent<VehicleParent>().SetAccel(1);
	}
}
