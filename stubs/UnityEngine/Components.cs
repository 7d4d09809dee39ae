// Stand-in for the Unity engine, not Unity: renderers, animators, audio, particles, camera and
// touch input. They keep their state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystemRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool playOnAwake;
		public bool isPlaying;
		public int playCount;
		[NonSerialized] float startTime = -1;

		public void Play()
		{
			if (!gameObject.activeInHierarchy) return;
			isPlaying = true;
			playCount++;
			startTime = Time.time;
		}

		public void Stop() { isPlaying = false; }

		public bool IsAlive(bool withChildren)
		{
			// A playOnAwake system starts only on its first IsAlive call here, while Unity starts
			// it when the object awakes.
			if (playOnAwake && startTime < 0) Play();
			return isPlaying && Time.time < startTime + duration;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public int playCount;
		/// <summary>
		/// isPlaying stays true until Pause; in Unity it turns false once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; playCount++; }
		public void Pause() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// An animation event standing in for a clip's event: after the trigger, call the method on the animator's object.
	[Serializable]
	public class AnimationEvent
	{
		public string trigger;
		public float time;
		public string functionName;
	}

	public class Animator : Behaviour
	{
		public List<AnimationEvent> events = new List<AnimationEvent>();
		[NonSerialized] public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			if (!enabled || !gameObject.activeInHierarchy) return;
			foreach (AnimationEvent e in events)
			{
				if (e.trigger != name) continue;
				string function = e.functionName;
				Engine.After(e.time, () => { if (this && gameObject.activeInHierarchy) Engine.SendMessage(gameObject, function); });
			}
		}

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }

		// Host side: the method an animation clip calls, a time after the trigger.
		public void AddEvent(string trigger, float time, string functionName)
		{
			events.Add(new AnimationEvent { trigger = trigger, time = time, functionName = functionName });
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (Object o in Engine.FindAll(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (!c.enabled) continue;
					if (c.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		/// <summary>
		/// Every camera is treated as orthographic, unrotated and facing +z, while Unity's also
		/// handles perspective and rotated cameras.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width / 2f) * UnitsPerPixel, p.y + (position.y - Screen.height / 2f) * UnitsPerPixel, p.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3((position.x - p.x) / UnitsPerPixel + Screen.width / 2f, (position.y - p.y) / UnitsPerPixel + Screen.height / 2f, position.z - p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// Host side: the touches of the coming frame.
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}

namespace UnityEngine.Rendering
{
	public class SortingGroup : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		static readonly EventSystem system = new EventSystem();
		/// <summary>
		/// This always gives one system, while Unity's current is null when the scene has none.
		/// </summary>
		public static EventSystem current { get { return system; } }

		// Touches reach the world: no UI stands under a finger in the stand-in.
		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}
}
