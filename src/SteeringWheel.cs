using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
	public float maxAngle = 90;
	public float returnSpeed = 360;
	float angle;
	bool isPressed;

	public void OnPress(bool pressed)
	{
		isPressed = pressed;
	}

	public void OnDrag(Vector2 delta)
	{
		angle = Mathf.Clamp(angle + delta.x, -maxAngle, maxAngle);
	}

	// Springs back to the centre once released.
	void Update()
	{
		if (!isPressed)
			angle = Mathf.MoveTowards(angle, 0, returnSpeed * Time.deltaTime);
	}

	// -1 full left to 1 full right.
	public float GetInput()
	{
		return angle / maxAngle;
	}
}
