// Stand-in for the Unity engine's Input, Time, Mathf and Debug.
using System;

namespace UnityEngine
{
	public enum DeviceOrientation { Unknown }

	public static class Input
	{
		internal static bool touchReleased;
		public static Vector3 acceleration;
		public static DeviceOrientation deviceOrientation;

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && touchReleased;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		/// <summary>
		/// Throws when min is above max, as Math.Clamp does, unlike Unity's Mathf.Clamp, which does
		/// not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
