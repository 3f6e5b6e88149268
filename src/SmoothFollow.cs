using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	// Height and distance behind the target for each of the nine viewpoints.
	public float[] heights = { 3, 4, 5, 6, 8, 10, 2, 12, 15 };
	public float[] distances = { 6, 8, 10, 12, 14, 16, 4, 8, 5 };
	int viewpoint = 1;

	public void SetCameraAngle(int angle)
	{
		viewpoint = angle;
	}

	void Update()
	{
		transform.position = target.position - target.forward * distances[viewpoint - 1] + new Vector3(0, heights[viewpoint - 1], 0);
	}
}
