// Plain stand-in for Unity's engine: only what the scripts in src/ call, plus the host's frame loop (Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		// A critically damped spring over Time.deltaTime, solved exactly; it stops at the target rather than pass it.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			float omega = 2f / smoothTime;
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			float decay = MathF.Exp(-omega * Time.deltaTime);
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float result = target + (change + temp) * decay;
			if (target > current == result > target) {
				currentVelocity = 0;
				return target;
			}
			return result;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public class Object
	{
		public string name;

		public static Object Instantiate (Object original) {
			if (!(original is GameObject source))
				throw new ArgumentException("Instantiate: the original is null");
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.transform.position = source.transform.position;
			clone.transform.eulerAngles = source.transform.eulerAngles;
			return clone;
		}

		// The object leaves the scene at the end of the frame; its coroutines stop.
		public static void Destroy (Object obj) {
			if (obj is GameObject gameObject)
				gameObject.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal bool destroyed;
		private readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public void SendMessage (string methodName, object value) {
			bool received = false;
			foreach (MonoBehaviour behaviour in behaviours.ToList())
				received |= behaviour.Call(methodName, value);
			if (!received)
				Console.Error.WriteLine("SendMessage: no " + methodName + " on " + name);
		}

		public static GameObject Find (string name) {
			return scene.Find(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		// Adds the degrees to each Euler angle.
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine to its first yield now; the host resumes it on a later frame.
		public void StartCoroutine (IEnumerator routine) {
			Host.Resume(this, routine);
		}

		// Calls a method by name, as Unity calls Start, Update and messages; false where there is none.
		internal bool Call (string methodName, params object[] args) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;

		public static Camera main => GameObject.scene.Find(g => g.CompareTag("MainCamera"))?.GetComponent<Camera>();
	}

	public class Collider : Component
	{
	}

	public class Collider2D : Component
	{
		public Vector2 offset;
	}

	public class Animator : Behaviour
	{
		public string state { get; private set; }

		public void Play (string stateName) {
			state = stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = clip != null;
		}
	}

	public class SpriteRenderer : Behaviour
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class RequireComponentAttribute : Attribute
	{
		public RequireComponentAttribute (Type requiredComponent) {
		}
	}

	public static class Resources
	{
		// The prefab of that name from the Resources folder beside the build, not in the scene; null where there is none.
		public static Object Load (string path) {
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
				return null;
			GameObject prefab = new GameObject(Path.GetFileName(path));
			GameObject.scene.Remove(prefab);
			return prefab;
		}
	}

	// The host's side: runs the scene frame by frame as Unity would.
	public static class Host
	{
		private static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt, int frame)> coroutines = new();
		private static int frame;

		// Start on behaviours not started yet, Update on all, due coroutines, LateUpdate on all, then drops destroyed objects.
		public static void Frame (float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Call("Update");
			var waiting = coroutines.ToList();
			coroutines.Clear();
			foreach (var coroutine in waiting.Where(c => !c.owner.gameObject.destroyed)) {
				if (coroutine.frame == frame || Time.time < coroutine.resumeAt)
					coroutines.Add(coroutine);
				else
					Resume(coroutine.owner, coroutine.routine);
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Call("LateUpdate");
			GameObject.scene.RemoveAll(g => g.destroyed);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}

		// Empties the scene and sets the game time back to 0.
		public static void Clear () {
			GameObject.scene.Clear();
			coroutines.Clear();
			Time.time = 0;
		}

		private static List<MonoBehaviour> Behaviours () {
			return GameObject.scene.SelectMany(g => g.behaviours).ToList();
		}
	}
}
