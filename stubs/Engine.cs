// Stand-in for the Unity engine, not Unity itself: objects, components, their lifecycle and coroutines, as far
// as this project calls them. Simulation.Run is the stand-in's own call (Unity has none): it plays the engine's
// frames on a simulated clock.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.ActiveComponents().OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// As Unity's serializer does, public array fields get an empty array.
			foreach (FieldInfo field in typeof(T).GetFields()) {
				if (field.FieldType.IsArray && field.GetValue(component) == null) {
					field.SetValue(component, System.Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
			}
			components.Add(component);
			if (activeSelf && component is Behaviour behaviour) {
				behaviour.Activate();
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found == null) {
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		// Activating runs Awake (the first time) and OnEnable; deactivating stops the object's coroutines and
		// invokes, and its behaviours get no more updates.
		public void SetActive(bool value)
		{
			if (value == activeSelf) {
				return;
			}
			activeSelf = value;
			if (value) {
				components.OfType<Behaviour>().ToList().ForEach(behaviour => behaviour.Activate());
			} else {
				Simulation.routines.RemoveAll(r => r.owner.gameObject == this);
			}
		}

		// The components of the active objects, in the order they were made.
		internal static IEnumerable<Component> ActiveComponents()
		{
			return all.Where(g => g.activeSelf).SelectMany(g => g.components);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			parent.children.Add(this);
		}

		// Turns to face the point: yaw about y, then pitch about x, in degrees.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			double pitch = -System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3((float)(pitch * 180 / System.Math.PI), (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI), 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeSelf; } }

		internal void Activate()
		{
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
			if (enabled) {
				Call("OnEnable");
			}
		}

		// Calls a method of this behaviour by name, private ones included, as the engine does.
		internal object Call(string method, params object[] arguments)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke(this, arguments);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Simulation.Start(this, routine, null, false);
		}

		public void StartCoroutine(string methodName, params object[] value)
		{
			Simulation.Start(this, (IEnumerator)Call(methodName, value), methodName, false);
		}

		// Stops only the coroutines started by this name.
		public void StopCoroutine(string methodName)
		{
			Simulation.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Simulation.Start(this, Invoking(methodName, time, repeatRate), null, true);
		}

		public void CancelInvoke()
		{
			Simulation.routines.RemoveAll(r => r.owner == this && r.invoke);
		}

		IEnumerator Invoking(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			do {
				Call(methodName);
				yield return new WaitForSeconds(repeatRate);
			} while (repeatRate >= 0);
		}
	}

	public static class Simulation
	{
		public static float time;
		internal static float deltaTime;
		internal static readonly List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public bool invoke;
			public float resumeAt;
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body, string name, bool invoke)
		{
			Routine routine = new Routine { owner = owner, body = body, name = name, invoke = invoke };
			routines.Add(routine);
			Step(routine);
		}

		// Runs a coroutine up to its next yield; a WaitForSeconds puts off the next step by its seconds.
		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
		}

		// Runs frames of a fixed step for the given simulated seconds: Start once before a behaviour's first
		// Update, Update for every active and enabled behaviour, then the coroutines and invokes that are due.
		public static void Run(float seconds, float step = 1 / 60f)
		{
			deltaTime = step;
			for (float end = time + seconds - step / 2; time < end;) {
				time += step;
				List<Behaviour> behaviours = GameObject.ActiveComponents().OfType<Behaviour>().ToList();
				foreach (Behaviour behaviour in behaviours) {
					if (behaviour.isActiveAndEnabled && !behaviour.started) {
						behaviour.started = true;
						behaviour.Call("Start");
					}
				}
				foreach (Behaviour behaviour in behaviours) {
					if (behaviour.isActiveAndEnabled) {
						behaviour.Call("Update");
					}
				}
				foreach (Routine routine in routines.ToList()) {
					if (routine.resumeAt <= time && routines.Contains(routine)) {
						Step(routine);
					}
				}
			}
		}
	}
}
