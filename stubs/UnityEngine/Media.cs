// Stand-in for the Unity engine (not the engine itself): Animation, AudioSource, Camera,
// ParticleSystem, Renderer, textures and the immediate-mode GUI. Nothing is drawn or heard: what
// would be is reported in Debug.log and GUI's lists, for the host to show.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;

		// The host gives each clip a name and a length.
		public void AddClip(string name, float length) => states[name] = new AnimationState { name = name, length = length };

		public bool IsPlaying(string name) => this[name]?.playing == true;
		public bool Play() => Play(states.Keys.First());
		public bool Play(string name)
		{
			var state = this[name];
			if (state == null) return false;
			foreach (var s in states.Values) if (s != state) s.playing = false;
			if (!state.playing) Debug.Log("anim " + name);
			return state.playing = true;
		}
		public void CrossFade(string name) => Play(name);
		/// <summary>
		/// fadeLength is ignored and the switch happens at once, as in Play, whereas Unity fades
		/// between the clips over that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) => Play(name);

		internal override void Tick(float dt)
		{
			foreach (var s in states.Values.Where(s => s.playing))
			{
				s.time += dt * s.speed;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) { s.playing = false; s.time = 0; }
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		float delay = -1, left;
		public bool isPlaying => left > 0;
		public void PlayOneShot(AudioClip clip) => Report(clip);
		public void PlayDelayed(float delay)
		{
			this.delay = delay;
			left = delay + clip.length;
		}
		void Report(AudioClip c) => Debug.Log("sound " + c.name + " vol " + volume.ToString("0.##", CultureInfo.InvariantCulture));
		internal override void Tick(float dt)
		{
			if (left <= 0) return;
			if (delay >= 0 && (delay -= dt) < 0) Report(clip);
			left -= dt;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class ParticleSystem : Component
	{
		public void Play() => Debug.Log("particles " + gameObject.name);
	}

	public class Texture : Object
	{
		public int width, height;
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public static class GUI
	{
		public static Color color = Color.white;
		internal static float angle;
		// The frame's labels and drawn textures, for the host to show.
		public static readonly List<string> labels = new List<string>(), drawn = new List<string>();
		public static void DrawTexture(Rect position, Texture image) =>
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} alpha {2:0.###} turned {3:0}", image.name, position, color.a, angle));
	}

	public static class GUILayout
	{
		public static void Label(string text) => GUI.labels.Add(text);
	}

	public static class GUIUtility
	{
		/// <summary>
		/// pivotPoint is ignored and the angles just add up in GUI.angle, whereas Unity rotates
		/// GUI.matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
	}

	// The stand-in sends OnGUI once a frame, as the repaint.
	public enum EventType { Repaint }

	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}
}
