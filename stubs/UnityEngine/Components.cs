// A plain stand-in for Unity's engine (not Unity's code): cameras, renderers, lights, sound, animation and colliders. Nothing is drawn or heard.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture2D mainTexture;
		public Material(string name) { this.name = name; color = Color.white; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string property) { Color c; colors.TryGetValue(property, out c); return c; }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public override string ToString() { return name + " " + string.Join(" ", colors.Select(c => c.Key + " " + c.Value)) + " " + mainTexture; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects) {
					Camera c = g.activeInHierarchy ? g.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material("");

		public bool isVisible {
			get {
				Camera c = Camera.main;
				if (!enabled || !gameObject.activeInHierarchy || c == null) return false;
				Vector3 to = transform.position - c.transform.position;
				return to.magnitude < 1000 && Vector3.Angle(c.transform.forward, to) <= c.fieldOfView / 2;
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public float intensity = 1, range = 10;
		public Color color = Color.white;
		public LightType type;
		public LightShadows shadows;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
		public int particleCount;
		public void Emit(int count) { particleCount += count; }
	}

	public class TerrainData
	{
		public float wavingGrassAmount;
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Engine.played.Add(clip + "");
		}
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000;
	}

	public class AudioReverbFilter : Behaviour
	{
		public float dryLevel, reverbLevel;
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public AnimationClip(string name) { this.name = name; }
	}

	public class AnimationState
	{
		public string name;
		public float normalizedTime, speed = 1;
		internal AnimationClip clip;
		internal bool playing;
		public override string ToString() { return name + " " + normalizedTime.ToString("F2") + (playing ? " playing" : ""); }
	}

	// Playing states run on until stopped, their normalizedTime moving by speed; the scripts clamp it.
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName) {
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null) this.clip = clip;
		}

		public void Play() {
			AnimationState s = states.Find(x => x.clip == clip);
			if (s == null) AddClip(clip, clip.name);
			s = states.Find(x => x.clip == clip);
			if (!s.playing) s.normalizedTime = 0;
			s.playing = true;
		}

		public void Stop() { foreach (AnimationState s in states) s.playing = false; }

		internal void Advance() {
			foreach (AnimationState s in states) if (s.playing) s.normalizedTime += s.speed * Time.deltaTime / s.clip.length;
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	// The stand-in's colliders are spheres around their object's position.
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}
}
