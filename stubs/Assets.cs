// Stand-in for Unity's AudioSource, AudioClip, Animation, Material, Texture and Color: they hold
// and report what the scripts set on them; nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip { public string name; }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play sets isPlaying until Stop; in Unity it also clears when a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AnimationClip { }

	public class AnimationState { public float speed = 1; }

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public AnimationState this[string name] => states.GetValueOrDefault(name);
		public bool isPlaying => playing != null;
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}
		public bool IsPlaying(string name) => playing == name;
	}

	public class Texture { public string name; }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	/// <summary>
	/// Unity's Material constructors need a shader or a material; this one takes none.
	/// </summary>
	public class Material
	{
		public Color color;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.GetValueOrDefault(name);
		public void SetTexture(string name, Texture value) => textures[name] = value;
		public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
	}
}
