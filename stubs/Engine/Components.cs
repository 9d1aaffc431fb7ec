// Stand-in for the game engine (UnityEngine): assets and built-in components. Sounds are printed
// when played; the camera is orthographic and looks along +z; colliders are boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { public float length; }
	public class Texture2D : Object { }
	public class Sprite : Object { }
	public class TextAsset : Object { public string text; }
	public class Material : Object { public Texture2D mainTexture; }
	public class AnimationClip : Object { }

	public class Font : Object
	{
		/// <summary>
		/// The size argument is ignored in this stub; Unity uses it for the font it makes.
		/// </summary>
		public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font { name = fontname }; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only prints the clip's name, and no sound plays, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("[sound] " + clip.name); }
	}

	public class MeshRenderer : Component
	{
		Material instance;
		/// <summary>
		/// Reading it gives this renderer its own material.
		/// </summary>
		public Material material { get { return instance ?? (instance = new Material()); } }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			// Axis-aligned boxes centred on the transform, ignoring rotation and scale, unlike
			// Unity's colliders.
			return Math.Abs(d.x) * 2f < size.x + other.size.x && Math.Abs(d.y) * 2f < size.y + other.size.y && Math.Abs(d.z) * 2f < size.z + other.size.z;
		}
	}

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float weight, normalizedTime;
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public List<AnimationState> states = new List<AnimationState>();
		public string playing = string.Empty;

		public void AddClip(AnimationClip newClip, string newName)
		{
			states.Add(new AnimationState { name = newName });
			if (clip == null) clip = newClip;
		}
		public int GetClipCount() { return states.Count; }
		public AnimationState this[string stateName] { get { return states.FirstOrDefault(s => s.name == stateName); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		public void Play() { CrossFade(clip.name, 0f); }
		public void CrossFade(string animationName, float fadeLength)
		{
			playing = animationName;
			Console.WriteLine("[animation] " + name + ": " + animationName);
		}
		/// <summary>
		/// Poses the enabled state at its time: at time 0 nothing shows as playing.
		/// </summary>
		public void Sample()
		{
			AnimationState state = states.FirstOrDefault(s => s.enabled);
			if (state != null) playing = state.normalizedTime > 0f ? state.name : string.Empty;
		}
	}

	public class Camera : Behaviour
	{
		float orthographicSize = 5f;

		public static Camera main { get { return (Camera)Frames.All().Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); } }

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3((p.x - Screen.width * 0.5f) * UnitsPerPixel, (p.y - Screen.height * 0.5f) * UnitsPerPixel, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x / UnitsPerPixel + Screen.width * 0.5f, d.y / UnitsPerPixel + Screen.height * 0.5f, d.z);
		}
		/// <summary>
		/// The ray always runs along +z from the camera's position, ignoring its rotation, unlike
		/// Unity.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), new Vector3(0f, 0f, 1f)); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		/// <summary>
		/// Moves the colour toward the target by this frame's share of the duration.
		/// </summary>
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			// Unity tweens over the whole duration from one call; here each call moves the colour
			// only one frame's share.
			float step = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			Color target = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, color.a);
			color = duration <= 0f ? target : Color.Lerp(color, target, step / duration);
		}
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public Font font;
	}

	public class Image : Graphic { public Sprite sprite; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData data); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData data); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData data); }
	public class PointerEventData { public Vector2 position; }
}
