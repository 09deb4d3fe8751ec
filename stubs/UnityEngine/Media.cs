// Stands in for UnityEngine (Unity's engine): cameras, audio, textures and animation clips (no rendering or sound).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5;
		public bool orthographic;

		// the enabled camera of an active live object tagged "MainCamera"
		public static Camera main => EngineHost.LiveObjects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float Aspect => (float)Screen.width / Screen.height;
		// half extents of the view at distance z
		Vector2 Half(float z)
		{
			float h = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(h * Aspect, h);
		}
		/// <summary>
		/// Uses the whole screen; Unity maps through the camera's viewport rect.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector2 h = Half(p.z);
			Vector3 local = new Vector3((2 * p.x / Screen.width - 1) * h.x, (2 * p.y / Screen.height - 1) * h.y, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 h = Half(local.z);
			return new Vector3((local.x / h.x + 1) * Screen.width / 2, (local.y / h.y + 1) * Screen.height / 2, local.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, spatialBlend;
		// every sound played by any source since the last EngineHost.Reset, in order
		public static readonly List<(AudioSource source, AudioClip clip)> Played = new List<(AudioSource, AudioClip)>();
		public void Play() { Played.Add((this, clip)); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Played.Add((this, clip)); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
		protected Texture() { }
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AnimationClip : Object { }
}
