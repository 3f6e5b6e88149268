// Stand-in for the camera rig's VehicleCameraController: the follow settings it would use.
using UnityEngine;

public class VehicleCameraController : MonoBehaviour
{
	public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

	public class SmoothFollowSettings
	{
		public float height, distance;
	}
}
