// Stand-in for the Unity engine's Camera: nothing is drawn here.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
	}
}
