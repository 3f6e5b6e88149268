// Stand-in for the Unity engine's player loop, driven by the host: frames of a fixed 0.02 s that call the
// scripts' Start, FixedUpdate, trigger messages, Update and coroutines as the engine does, and the unloading
// of the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		static List<Collider[]> inside = new List<Collider[]>();
		static double clock;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public WaitForSeconds wait;
			public double since;
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			// Exactly one FixedUpdate runs per frame here, unlike Unity, which runs as many fixed
			// steps as the elapsed time calls for, possibly none.
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour b in Behaviours())
					if (Live(b))
						Send(b, "FixedUpdate");
				foreach (Collider[] pair in inside.ToArray())
					if (pair[0].enabled)
						SendAll(pair[0].gameObject, "OnTriggerStay", pair[1]);
			}
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b))
					Send(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && (r.wait == null || clock - r.since + 1e-6 >= r.wait.seconds))
					Step(r);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
				Frame();
		}

		public static void Tap()
		{
			Input.touchReleased = true;
			Frame();
			Input.touchReleased = false;
		}

		public static void Enter(Collider trigger, Collider other)
		{
			if (!trigger.enabled)
				return;
			inside.Add(new[] { trigger, other });
			SendAll(trigger.gameObject, "OnTriggerEnter", other);
		}

		public static void Exit(Collider trigger, Collider other)
		{
			if (inside.RemoveAll(pair => pair[0] == trigger && pair[1] == other) > 0)
				SendAll(trigger.gameObject, "OnTriggerExit", other);
		}

		// Sends OnDestroy as unloading a level does, then starts the next scene with a new clock and no input.
		public static void Unload()
		{
			foreach (MonoBehaviour b in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
				Send(b, "OnDestroy");
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			inside.Clear();
			clock = Time.time = 0;
			Time.timeScale = 1;
			Input.acceleration = new Vector3();
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.body.MoveNext() || !r.owner.gameObject.activeInHierarchy)
					return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			// Any value other than WaitForSeconds, a nested IEnumerator included, only waits a
			// frame here, unlike Unity, which runs a yielded IEnumerator to its end first.
			r.wait = r.body.Current as WaitForSeconds;
			r.since = clock;
			routines.Add(r);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return MonoBehaviour.FindObjectsOfType<MonoBehaviour>().ToList();
		}

		static bool Live(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void SendAll(GameObject target, string message, Collider other)
		{
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
				Send(b, message, other);
		}

		static void Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
