// Stand-in for the Unity engine (UnityEngine): objects, components and the life cycle as Unity runs
// them, plus Engine, the host surface through which the example and the tests play the engine's part.
// Nothing is drawn and no physics is solved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool gone { get { return destroyed; } }

		public static void Destroy(Object obj) {
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj) {
			((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
		}

		//As in Unity, a destroyed object compares equal to null
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.gone, bNull = b is null || b.gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		internal override bool gone { get { return destroyed || gameObject.destroyed; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();

		//Runs the coroutine up to its first yield
		public void StartCoroutine(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, Engine.flags);
			Routine routine = new Routine { name = methodName, body = (IEnumerator)Engine.Invoke(this, method, value) };
			routines.Add(routine);
			if (!routine.Step()) routines.Remove(routine);
		}

		public void StopCoroutine(string methodName) {
			routines.RemoveAll(r => r.name == methodName);
		}
	}

	internal class Routine {
		public string name;
		public IEnumerator body;
		int frame;
		double until;

		public bool Ready { get { return Engine.frame > frame && Engine.time >= until; } }

		//False once the coroutine has ended; yield null or 0 waits a frame, WaitForSeconds its time
		public bool Step() {
			if (!body.MoveNext()) return false;
			frame = Engine.frame;
			until = body.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		//Awake, then OnEnable, when the object is active
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf && component is MonoBehaviour behaviour) Engine.Enable(behaviour);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				if (value) Engine.Enable(behaviour);
				else behaviour.routines.Clear();
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(new Vector3());
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		//Turns the forward axis to the target, keeping the world's up
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			double degrees = 180 / Math.PI;
			rotation = Quaternion.Euler(new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2(d.x, d.z) * degrees), 0));
		}
	}

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	public static class Time {
		public static float deltaTime;
	}

	/// <summary>
	/// The host: runs frames, presses keys, delivers physics messages and ends scenes.
	/// </summary>
	public static class Engine {
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static KeyCode? key;
		internal static int frame;
		internal static double time;
		static float fixedTime;
		internal static Action nextFrame; //What the stand-ins do at the start of the next frame

		//Runs one frame: Start, FixedUpdate at 0.02 s steps, Update, coroutines, LateUpdate, then the cameras' messages
		public static void RunFrame(float seconds) {
			frame++;
			time += seconds;
			objects.RemoveAll(o => o.destroyed);
			Action queued = nextFrame;
			nextFrame = null;
			queued?.Invoke();
			foreach (MonoBehaviour behaviour in Behaviours(null, false)) {
				if (!behaviour.started && Live(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			for (fixedTime += seconds; fixedTime > 0.0199f; fixedTime -= 0.02f) {
				Time.deltaTime = 0.02f;
				Send(null, "FixedUpdate");
			}
			Time.deltaTime = seconds;
			Send(null, "Update");
			foreach (MonoBehaviour behaviour in Behaviours(null)) {
				foreach (Routine routine in behaviour.routines.ToList()) {
					if (Live(behaviour) && behaviour.routines.Contains(routine) && routine.Ready && !routine.Step()) behaviour.routines.Remove(routine);
				}
			}
			Send(null, "LateUpdate");
			foreach (GameObject camera in objects.Where(o => o.GetComponent<Camera>() != null).ToList()) {
				Send(camera, "OnPreCull");
				Send(camera, "OnPreRender");
				Send(camera, "OnPostRender");
			}
			key = null;
		}

		//The key is down in the next frame
		public static void PressKey(KeyCode pressed) {
			key = pressed;
		}

		//Sends a message, such as a physics one, to the scripts of one object, or of all objects when null
		public static void Send(GameObject target, string message, object value = null) {
			foreach (MonoBehaviour behaviour in Behaviours(target)) {
				if (Live(behaviour)) Call(behaviour, message, value);
			}
		}

		//Destroys every object that DontDestroyOnLoad did not keep
		public static void EndScene() {
			foreach (GameObject o in objects.Where(o => !o.kept)) Object.Destroy(o);
		}

		//A new, empty world
		public static void Reset() {
			foreach (GameObject o in objects) Object.Destroy(o);
			objects.Clear();
			key = null;
			nextFrame = null;
			fixedTime = 0;
		}

		internal static void Enable(MonoBehaviour behaviour) {
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			if (!behaviour.gone) Call(behaviour, "OnEnable");
		}

		static List<MonoBehaviour> Behaviours(GameObject target, bool started = true) {
			return objects.Where(o => target is null || ReferenceEquals(o, target)).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => Live(b) && (b.started || !started)).ToList();
		}

		static bool Live(MonoBehaviour behaviour) {
			return !behaviour.gone && behaviour.gameObject.activeSelf;
		}

		static void Call(MonoBehaviour behaviour, string message, object value = null) {
			MethodInfo method = behaviour.GetType().GetMethod(message, flags);
			if (method != null) Invoke(behaviour, method, value);
		}

		internal static object Invoke(MonoBehaviour behaviour, MethodInfo method, object value) {
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
