// Stand-in for the Unity engine's rendering, animation, sound, particle and immediate-mode GUI
// types. They keep plain state (what is enabled, playing or drawn) and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		/// <summary>The bytes the texture was made from (empty for a blank placeholder).</summary>
		public byte[] data = new byte[0];
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material { name = name }); }
			set { ownMaterial = value; }
		}

		internal override void AfterClone()
		{
			if (ownMaterial != null) ownMaterial = new Material { name = ownMaterial.name, color = ownMaterial.color, mainTexture = ownMaterial.mainTexture };
		}
	}

	public class TrailRenderer : Renderer { }

	public class AnimationState
	{
		public float speed = 1;
		public float time;
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get { return states.TryGetValue(clip, out AnimationState s) ? s : null; }
		}

		/// <summary>Adds a named clip; the host gives each animation its clips.</summary>
		public void AddClip(string clip, float length) { states[clip] = new AnimationState { length = length }; }

		public bool Play(string clip) { return states.ContainsKey(clip); }
		public void Stop() { }
		public void CrossFade(string clip, float fadeLength) { }

		internal override void AfterClone()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (var s in states) copy[s.Key] = new AnimationState { speed = s.Value.speed, time = s.Value.time, length = s.Value.length };
			states = copy;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public void Play() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public float maxEnergy = 1;
	}

	public class GUIStyle { }

	public class GUISkin : Object { }

	/// <summary>Immediate-mode GUI: keeps the labels drawn this frame.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<string> Labels = new List<string>();

		internal static void Reset() { Labels.Clear(); skin = null; }
		internal static void BeginFrame() { Labels.Clear(); }

		public static void Label(Rect position, string text, GUIStyle style) { Labels.Add(text); }

		/// <summary>Keeps the value between leftValue and rightValue less the thumb's size.</summary>
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			return Mathf.Clamp(value, leftValue, Mathf.Max(leftValue, rightValue - size));
		}
	}
}
