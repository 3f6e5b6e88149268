/*
 * Drives the built level from standard input and prints what each command changes. Main reads up
 * to four integer arguments over the defaults 1, 1, 2, 2, builds the level, runs one frame and
 * connects Tapjoy. The first print lists every state entry except the shown flags, the only ones
 * in its baseline. Each line is then echoed and run, and Print compares a fresh State with the
 * last one, so only added or changed entries appear. Commands wait, tap, tilt, enter and exit
 * drive Engine; any other line names an object and a method or field reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TapjoyUnity;
using UnityEngine;

// The start: does the host's part. Builds the level, runs its frames and takes one command a line from
// standard input, printing what each command changed. Arguments: mode episode level steering.
public class Program
{
	static Level level;

	static void Main(string[] args)
	{
		int[] prefs = { 1, 1, 2, 2 };
		// Arguments beyond four are ignored; a non-integer one throws before the level is built.
		for (int i = 0; i < args.Length && i < prefs.Length; i++)
			prefs[i] = int.Parse(args[i]);
		level = Level.Build(prefs[0], prefs[1], prefs[2], prefs[3]);
		Engine.Frame();
		Tapjoy.Connect();
		Dictionary<string, string> state = Print(State().Where(e => e.Key.StartsWith("shown")).ToDictionary(e => e.Key, e => e.Value));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				// Reflection wraps what the called method throws, so the inner message is the one
				// shown; the state is printed either way.
				Console.WriteLine((e.InnerException ?? e).Message);
			}
			state = Print(state);
		}
		Console.WriteLine("> (end of input: the level is unloaded)");
		// Unload empties Engine.objects, but Level.objects keeps its copy, so the last State still
		// reads every object.
		Engine.Unload();
		Print(state);
	}

	/// <summary>
	/// An empty line does nothing. "wait 1.5" runs Math.Round(1.5 / 0.02) = 75 frames, and with no
	/// number Arg gives 0, so no frame; tilt sets only the x of the acceleration; a lone object
	/// name looks for a method named "" and fails.
	/// </summary>
	static void Run(string[] words)
	{
		if (words.Length == 0)
			return;
		if (words[0] == "wait")
			Engine.Run((float)Arg(typeof(float), new Queue<string>(words.Skip(1))));
		else if (words[0] == "tap")
			Engine.Tap();
		else if (words[0] == "tilt")
			Input.acceleration = new Vector3((float)Arg(typeof(float), new Queue<string>(words.Skip(1))), 0, 0);
		else if (words[0] == "enter" && words.Length == 3)
			Engine.Enter(Find(words[1]).GetComponent<Collider>(), Find(words[2]).GetComponentInChildren<Collider>());
		else if (words[0] == "exit" && words.Length == 3)
			Engine.Exit(Find(words[1]).GetComponent<Collider>(), Find(words[2]).GetComponentInChildren<Collider>());
		else
			Call(Find(words[0]), words.Length > 1 ? words[1] : "", new Queue<string>(words.Skip(2)));
	}

	// Calls the public method of a behaviour on the object or its parents, as a button or another script
	// would; a public field of that name is set instead where there is no such method.
	static void Call(GameObject target, string name, Queue<string> args)
	{
		UIEventTrigger.current = target.GetComponent<UIEventTrigger>();
		// Walks from the target up through its parents; on each object behaviours are tried in the
		// order added, and the first with a matching method, or else field, wins.
		for (Transform t = target.transform; t != null; t = t.parent)
			foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo[] methods = b.GetType().GetMethods().Where(m => m.Name == name).ToArray();
				// Prefers the overload taking as many parameters as words remain, else the first
				// of that name: "SteeringWheel OnDrag 30 0" has two words for one Vector2
				// parameter, so OnDrag is still chosen and Arg reads both into (30, 0).
				MethodInfo method = methods.FirstOrDefault(m => m.GetParameters().Length == args.Count) ?? methods.FirstOrDefault();
				FieldInfo field = b.GetType().GetField(name);
				if (method != null)
				{
					object result = method.Invoke(b, method.GetParameters().Select(p => Arg(p.ParameterType, args)).ToArray());
					if (method.ReturnType != typeof(void))
						Console.WriteLine(name + " returns " + result);
					return;
				}
				if (field != null)
				{
					field.SetValue(b, Arg(field.FieldType, args));
					return;
				}
			}
		throw new ArgumentException("unknown method " + name + " on " + target.name);
	}

	static object Arg(Type type, Queue<string> args)
	{
		if (type == typeof(Vector2))
			return new Vector2((float)Arg(typeof(float), args), (float)Arg(typeof(float), args));
		if (type == typeof(List<GameObject>))
			return args.ToArray().Select(a => Find(args.Dequeue())).ToList();
		if (args.Count == 0)
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		string word = args.Dequeue();
		if (type == typeof(GameObject))
			return Find(word);
		// Enums parse by member name; other values use the invariant culture, so decimals take a
		// dot.
		return type.IsEnum ? Enum.Parse(type, word) : Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		// Unlike GameObject.Find this also finds inactive objects.
		GameObject found = level.objects.FirstOrDefault(o => o.name == name);
		if (found == null)
			throw new ArgumentException("unknown object " + name);
		return found;
	}

	static Dictionary<string, string> Print(Dictionary<string, string> before)
	{
		Dictionary<string, string> now = State();
		foreach (KeyValuePair<string, string> entry in now)
			if (!before.TryGetValue(entry.Key, out string old) || old != entry.Value)
				Console.WriteLine("  " + entry.Key + ": " + entry.Value);
		return now;
	}

	static Dictionary<string, string> State()
	{
		Dictionary<string, string> s = new Dictionary<string, string>();
		foreach (GameObject o in level.objects)
		{
			// Keys are built from names, so the rival's "Body" overwrites the car's.
			s["shown " + o.name] = o.activeSelf ? "yes" : "no";
			if (o.GetComponent<UILabel>() != null)
				s["label " + o.name] = o.GetComponent<UILabel>().text;
			if (o.GetComponent<TweenScale>() != null)
				s["pulsing " + o.name] = o.GetComponent<TweenScale>().enabled ? "yes" : "no";
			if (o.GetComponent<UIButton>() != null)
				s["sprite " + o.name] = o.GetComponent<UIButton>().normalSprite;
		}
		VehicleParent vp = level.car.GetComponent<VehicleParent>();
		Rigidbody body = level.car.GetComponent<Rigidbody>();
		GameObject engine = level.car.GetComponent<CarControllerGeneric>().engine;
		AudioSource music = level.sound.GetComponent<AudioSource>();
		VehicleCameraController rig = level.camera.GetComponent<VehicleCameraController>();
		s["game state"] = level.game.GetCurrentGameState().ToString();
		s["time scale"] = F(Time.timeScale);
		s["boost bar"] = F(level.hud.boostSprite.fillAmount);
		s["car inputs"] = "accel " + F(vp.accelInput) + ", brake " + F(vp.brakeInput) + ", ebrake " + F(vp.ebrakeInput) + ", steer " + F(vp.steerInput) + ", boost " + vp.boostButton;
		s["car"] = "speed " + F(body.velocity.magnitude) + ", position " + level.car.transform.position + ", kinematic " + body.isKinematic + ", drag " + F(body.drag) + ", health " + level.car.GetComponent<RacerControl>().totalHealth + ", flying " + level.gameplay.airControlCheck;
		s["engine"] = "power " + F(engine.GetComponent<GasMotor>().power) + ", pitch " + F(engine.GetComponent<AudioSource>().pitch);
		s["rival"] = "drag " + F(level.rival.GetComponent<Rigidbody>().drag) + ", health " + level.rival.GetComponent<RacerControl>().totalHealth;
		s["music"] = (music.clip == null ? "none" : music.clip.name) + ", volume " + F(music.volume);
		s["effects played"] = level.sound.gamePlayEffectsSource.oneShots.Count + ", last " + level.sound.gamePlayEffectsSource.oneShots.LastOrDefault()?.name;
		s["camera"] = "position " + level.camera.transform.position + ", height " + F(rig.smoothFollowSettings.height) + ", distance " + F(rig.smoothFollowSettings.distance) + ", far " + F(level.camera.farClipPlane) + ", fov " + F(level.camera.fieldOfView) + ", motion blur " + level.camera.GetComponent<MotionBlur>().enabled;
		s["coins total"] = UserPrefs.totalCoins.ToString();
		s["stars"] = UserPrefs.starsForCurrentLevel.ToString();
		return s;
	}

	static string F(float value)
	{
		// At most three decimals with trailing zeros dropped: 2 prints "2", 0.1 "0.1", 1/3
		// "0.333".
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
