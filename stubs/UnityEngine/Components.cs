// Stand-in for the Unity engine's built-in components and assets: AudioSource, AudioClip,
// AudioListener, Animator, Rigidbody, WheelCollider, Camera, CanvasGroup, Sprite and Texture.
// Nothing is heard, drawn or simulated; each keeps the state that the scripts read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// A clip plays for its length in game time.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end, left;
		bool paused;

		public bool isPlaying { get { return !paused && Time.time < end; } }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			end = Time.time + clip.length;
			paused = false;
		}

		public void Pause()
		{
			if (!isPlaying) return;
			left = end - Time.time;
			paused = true;
		}

		public void UnPause()
		{
			if (!paused) return;
			end = Time.time + left;
			paused = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public float speed = 1;
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void Play(string stateName) { }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class WheelCollider : Behaviour
	{
		public bool isGrounded;
		public float rpm;
	}

	public class Camera : Behaviour
	{
		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
			}
		}
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	public class Sprite : Object { }

	public class Texture : Object { }
}
