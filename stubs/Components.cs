// Stand-in for the Unity engine, not Unity itself: the values, components and helpers that this project calls.
// Sound, rendering and the UI draw nothing; the navigation agent walks a straight line.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color yellow { get { return new Color { r = 1, g = 0.92f, b = 0.016f, a = 1 }; } }
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : System.Attribute { }

	public class Camera : Behaviour
	{
		// The first active camera tagged MainCamera.
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); } }
	}

	public class Animator : Behaviour
	{
		public bool applyRootMotion;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		/// <summary>
		/// Any name is stored here; Unity's Animator knows only its controller's parameters and
		/// warns on others.
		/// </summary>
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }

		public bool GetBool(string name)
		{
			return parameters.TryGetValue(name, out object value) && (bool)value;
		}
	}

	public class AudioClip : Object { }

	// Plays no sound.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { }
	}

	// Draws nothing: it keeps the line's points.
	public class LineRenderer : Component
	{
		public Material material;
		Vector3[] positions = new Vector3[0];

		public void SetColors(Color start, Color end) { }
		public void SetWidth(float start, float end) { }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Material : Object
	{
		public Material(Shader shader) { }
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a shader here, where Unity gives null for one it cannot find.
			return new Shader { name = name };
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public bool isStopped;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			// Always true here; Unity returns false when the destination cannot be requested.
			return true;
		}

		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }

		// Each frame, a straight step toward the destination at speed units per simulated second.
		void Update()
		{
			if (isStopped || destination == null) {
				return;
			}
			Vector3 to = destination.Value - transform.position;
			float distance = Vector3.Distance(destination.Value, transform.position), step = speed * Simulation.deltaTime;
			// Full speed from the first frame, landing exactly on the destination; Unity's agent
			// accelerates and, by default, brakes near the end.
			transform.position = step >= distance ? destination.Value : transform.position + to * (step / distance);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}
