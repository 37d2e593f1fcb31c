// Stand-in for Unity's rendering, sound and animation components (Camera, Renderer, SpriteRenderer,
// GUI, Event, Gizmos, AudioSource, AudioListener, Animator, ParticleSystem, ParticleEmitter): they keep
// values only; nothing is drawn, heard or animated. Not Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The first active, enabled camera.</summary>
		public static Camera main
		{
			get
			{
				return EngineHost.objects.Where(o => !o.destroyed && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		/// <summary>Orthographic: the screen spans 2 * orthographicSize world units high around the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
		}
	}

	public class Material { public Color color = Color.white; }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	/// <summary>The event OnGUI handles: the host calls OnGUI once a frame, as the repaint.</summary>
	public class Event { public static Event current = new Event(); public EventType type = EventType.Repaint; }

	public enum EventType { Repaint }

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public class AudioClip : Object { }

	public static class AudioListener { public static float volume = 1f; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>Host: every clip this source was asked to play, in order (null for Play without a clip).</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { played.Add(clip); }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state;
		public float speed = 1f;

		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		/// <summary>Host: puts the animator in the state a controller would be in.</summary>
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public float startSpeed = 5f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component { public bool emit = true; }
}
