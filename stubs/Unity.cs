// Stand-in for Unity's UnityEngine, which can't be had here: only the members this project calls,
// written from their callers. Engine is the player's own part, which Unity runs by itself: the host
// calls Engine.Frame once a frame to run Start, the coroutines and the camera's render.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		private bool active = true;
		public string name;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value){ active = value; }

		public T AddComponent<T>() where T : Component, new(){
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		// This object first, then its children depth first.
		public T GetComponentInChildren<T>() where T : Component {
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		// Calls the method, private ones too, on every script of this object that has it.
		public void SendMessage(string methodName){
			foreach (Component c in components.ToList()) Engine.Call(c, methodName);
		}

		public static GameObject FindWithTag(string tag){ return all.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	// Position only: a child's world position is its parent's plus its own local one.
	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		// Like Unity's, setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the coroutine to its first yield at once; Engine.Frame resumes it.
		public void StartCoroutine(string methodName){
			Engine.Step(new Engine.Routine { owner = this, body = (IEnumerator)Engine.Call(this, methodName) });
		}
	}

	// An orthographic camera looking along z: it sees what lies within orthographicSize above or below it.
	public class Camera : Behaviour
	{
		public static Camera current;
		public float orthographicSize = 5f;

		public bool Sees(GameObject o){ return o.activeInHierarchy && Math.Abs(o.transform.position.y - transform.position.y) <= orthographicSize; }
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> prefs = new Dictionary<string, string>();
		private static string file;

		// The stand-in's own: the host names the key=value text file that holds the save.
		public static void Load(string path){
			file = path;
			prefs.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int eq = line.IndexOf('=');
				if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		public static void Save(){
			if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key){
			int value;
			return prefs.ContainsKey(key) && int.TryParse(prefs[key], out value) ? value : 0;
		}
		public static void SetInt(string key, int value){ prefs[key] = value.ToString(); }
		public static string GetString(string key){ return prefs.ContainsKey(key) ? prefs[key] : ""; }
		public static void SetString(string key, string value){ prefs[key] = value; }
		public static bool HasKey(string key){ return prefs.ContainsKey(key); }
		public static void DeleteKey(string key){ prefs.Remove(key); }
		public static void DeleteAll(){ prefs.Clear(); }
	}

	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resume;
		}

		private static List<Routine> routines = new List<Routine>();
		private static double time;

		// A new, empty scene: every object and coroutine of the last one is gone.
		public static void NewScene(){
			GameObject.all.Clear();
			routines.Clear();
			time = 0;
		}

		// One frame: Start on new active scripts, the coroutines whose wait has passed, then each camera's render.
		public static void Frame(float seconds){
			time += seconds;
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.resume <= time) Step(r);
			}
			foreach (Camera camera in Active<Camera>()) {
				Camera.current = camera;
				foreach (GameObject o in GameObject.all.Where(camera.Sees).ToList()) o.SendMessage("OnWillRenderObject");
			}
		}

		internal static void Step(Routine r){
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resume = time + (wait == null ? 0 : wait.seconds);
			if (!routines.Contains(r)) routines.Add(r);
		}

		internal static object Call(object target, string methodName){
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		private static List<T> Active<T>() where T : Behaviour {
			return GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().Where(b => b.enabled).ToList();
		}
	}
}
