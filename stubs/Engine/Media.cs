// Stand-in for Unity's camera, rendering, sound, particle and animation types: plain data, with plays
// recorded as lines ("sound", "particle", "anim").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
	}

	public struct Rect
	{
		internal float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Skybox : Behaviour
	{
		public Material material { get; set; }
	}

	public class Renderer : Component
	{
		Material mat;
		/// <summary>Like Unity, the renderer's own material (made on first use).</summary>
		public Material material => mat ?? (mat = new Material { name = name + " (Instance)" });
	}
	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture { get; set; }
		public void SetColor(string name, Color color) => colors[name] = color;
		/// <summary>
		/// This has no effect here, unlike Unity, which turns the shader keyword on for this
		/// material.
		/// </summary>
		public void EnableKeyword(string keyword) { }
	}

	public class Texture : Object
	{
		internal int width, height;
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipmap) { this.width = width; this.height = height; }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		/// <summary>Takes the size from the PNG header.</summary>
		public bool LoadImage(byte[] data)
		{
			(width, height) = Png.Size(data);
			return width > 0;
		}
	}

	public class Sprite : Object { }
	public class TextAsset : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		/// <summary>
		/// This stays true until Stop is called, unlike Unity, where it turns false when the clip
		/// ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play()
		{
			isPlaying = true;
			EngineHost.Record("sound", clip ? clip.name : "(no clip)");
		}
		public void PlayOneShot(AudioClip clip, float volumeScale) => EngineHost.Record("sound", clip ? clip.name : "(no clip)");
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1;
		public void Play() => EngineHost.Record("particle", name + " play");
		public void Emit(int count) => EngineHost.Record("particle", name + " emit " + count);
		public void Stop() { }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		float stateStart;
		/// <summary>Every state lasts one second.</summary>
		public void CrossFade(string stateName, float transitionDuration)
		{
			stateStart = Time.time;
			EngineHost.Record("anim", name + " " + stateName);
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = Time.time - stateStart };
	}

	[Serializable]
	public class AnimationCurve
	{
		/// <summary>
		/// This always returns 0, unlike Unity, which evaluates the curve's keys.
		/// </summary>
		public float Evaluate(float time) => 0;
	}
}
