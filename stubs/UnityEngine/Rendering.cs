// Stand-in for the game engine's cameras, rendering, animation and audio (UnityEngine). Nothing is
// drawn or played: cameras project points, renderers and lights keep their values, animations keep
// their clips (a missing clip is a blank one-second clip) and sounds print their clip's name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>A perspective camera looking along its transform's forward.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		float halfHeight { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / (p.z * halfHeight * aspect) + 1f) * 0.5f * Screen.width, (p.y / (p.z * halfHeight) + 1f) * 0.5f * Screen.height, p.z);
		}

		// A depth (z) of 0 gives the camera's own position.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * viewPoint(position) * position.z;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * viewPoint(position));
		}

		Vector3 viewPoint(Vector3 screen)
		{
			return new Vector3((screen.x / Screen.width * 2f - 1f) * halfHeight * aspect, (screen.y / Screen.height * 2f - 1f) * halfHeight, 1f);
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] Material materialValue;

		public Material material
		{
			get { return materialValue ?? (materialValue = new Material()); }
			set { materialValue = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Flare : Object
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Flare flare;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class GUI
	{
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class ParticleSystem : Component
	{
		public int maxParticles = 1000;
	}

	public class Animator : Behaviour
	{
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float length { get { return clip.length; } }
	}

	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

	public enum PlayMode { StopSameLayer, StopAll }

	/// <summary>Keeps its clips and the one playing; a name without a clip gets a blank one-second clip.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public AnimationCullingType cullingType;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public string playing = "";

		public AnimationState this[string name]
		{
			get {
				AnimationClip found = clips.FirstOrDefault(c => c.name == name);
				if (found == null) {
					found = new AnimationClip { name = name };
					clips.Add(found);
				}
				return new AnimationState { name = name, clip = found };
			}
		}

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		public bool Play(string name, PlayMode mode)
		{
			playing = this[name].name;
			return true;
		}

		public void CrossFade(string name) { Play(name); }

		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }

		public void Stop() { playing = ""; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>Plays nothing: a one-shot prints the clip's name unless the listener is muted.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool playOnAwake = true;

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null && AudioListener.volume > 0f) {
				Console.WriteLine("[sound] " + clip.name);
			}
		}
	}
}
