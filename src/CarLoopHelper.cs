/*
 * While rigidbody speed is below 5, the engine's GasMotor power is forced to 100; otherwise the
 * power read at Start is restored.
 */
using UnityEngine;

public class CarLoopHelper : MonoBehaviour
{
	public GameObject engine;

	float value;

	void Start()
	{
		value = engine.gameObject.GetComponent<GasMotor>().power;
	}

	void Update()
	{
		if(GetComponent<Rigidbody>().velocity.magnitude < 5)
		{
			engine.gameObject.GetComponent<GasMotor>().power = 100;
		}
		else
		{
			engine.gameObject.GetComponent<GasMotor>().power = value;
		}

	}
}
