// A plain stand-in for Unity's engine (not Unity's code): objects, components, transforms and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool dead;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal virtual bool gone { get { return dead; } }
		internal virtual void Kill() { dead = true; }

		public static void Destroy(Object o) { if (o != null) o.Kill(); }

		public static void DontDestroyOnLoad(Object o) {
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		public static bool operator ==(Object a, Object b) {
			bool x = (object)a == null || a.gone, y = (object)b == null || b.gone;
			return x || y ? x && y : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool active = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (Transform c in transform.children) c.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component {
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component {
			if (!activeInHierarchy) return;
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform t in transform.children) t.gameObject.Collect(found);
		}

		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		internal override void Kill() {
			dead = true;
			Engine.objects.Remove(this);
			foreach (Transform c in transform.children.ToArray()) c.gameObject.Kill();
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool gone { get { return dead || gameObject.dead; } }
		internal override void Kill() { dead = true; gameObject.components.Remove(this); }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Light light { get { return GetComponent<Light>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine) { Run(new Routine(routine, null)); }
		public void StartCoroutine(string method) { StartCoroutine(method, null); }
		public void StartCoroutine(string method, object value) {
			Run(new Routine((IEnumerator)Engine.Call(this, method, value), method));
		}
		public void StopCoroutine(string method) { routines.RemoveAll(r => r.name == method); }
		public void StopAllCoroutines() { routines.Clear(); }

		void Run(Routine r) {
			routines.Add(r);
			if (!r.Step()) routines.Remove(r);
		}

		internal void Resume() {
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && !gone && gameObject.activeInHierarchy && !r.Step()) routines.Remove(r);
		}
	}

	class Routine
	{
		internal string name;
		IEnumerator body;
		double wake;
		int frame = -1;

		internal Routine(IEnumerator body, string name) { this.body = body; this.name = name; }

		// One step a frame, once its wait is over; false when it has ended.
		internal bool Step() {
			if (frame == Engine.frame || Engine.time + 1e-6 < wake) return true;
			frame = Engine.frame;
			try {
				if (!body.MoveNext()) return false;
			}
			catch (Exception e) {
				Engine.Report(e);
				return false;
			}
			WaitForSeconds w = body.Current as WaitForSeconds;
			wake = Engine.time + (w != null ? w.seconds : 0);
			return true;
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform Find(string path) {
			Transform t = this;
			foreach (string step in path.Split('/')) {
				t = t.children.Find(c => c.name == step);
				if (t == null) return null;
			}
			return t;
		}

		public void LookAt(Transform target) { LookAt(target, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { rotation = Quaternion.LookRotation(target.position - position, worldUp); }
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	}
}
