// Stand-in for the game engine (UnityEngine): its object model. Objects, game objects in a
// hierarchy, components and scripts, with the engine's messages called the way it calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; } = string.Empty;

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b) && a; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object { return Frames.Clone(original, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Frames.Clone(original, t => { t.position = position; t.rotation = rotation; });
		}
		public static void Destroy(Object obj, float t = 0f) { Frames.destroys.Add((obj, Time.time + t)); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			return Frames.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "", params Type[] types)
		{
			this.name = name;
			transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			Frames.objects.Add(this);
			foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Frames.Refresh(this, true);
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			// As the engine's serializer does, public strings, arrays and lists start empty, not null.
			foreach (var f in type.GetFields().Where(f => f.GetValue(c) == null))
			{
				if (f.FieldType == typeof(string)) f.SetValue(c, string.Empty);
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
			Frames.Refresh(this, false);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		/// <summary>
		/// Searches children whether active or not, unlike Unity, which returns a component only
		/// from an active game object.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform)
			{
				if (found != null) break;
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) received |= Frames.Call(c, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver on " + name);
		}
		public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			// Each object is sent the message without requiring a receiver, so no error is logged
			// when nothing in the hierarchy handles it, unlike Unity.
			SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform) child.gameObject.BroadcastMessage(method, value, options);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, options); }
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(method, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool on = true, awoken, live, started;
		public bool enabled
		{
			get { return on; }
			set { on = value; if (owner != null) Frames.Refresh(owner, false); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0f); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Frames.invokes.Add(new Frames.Invocation { target = this, method = method, at = Time.time + time, rate = repeatRate }); }
		public void CancelInvoke(string method) { Frames.invokes.RemoveAll(i => i.target == this && i.method == method); }
		public void StartCoroutine(string method) { StartCoroutine((IEnumerator)Frames.Run(this, method, null)); }
		public void StartCoroutine(IEnumerator routine)
		{
			// The first step runs at once, as in Unity; what each step yields is never read, so
			// the routine resumes on the next frame whatever it waits for.
			if (routine.MoveNext()) Frames.coroutines.Add((this, routine));
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = world;
			Frames.Refresh(gameObject, true);
		}
		public Vector3 position
		{
			// World position is the parents' positions added up, ignoring their rotation and
			// scale, unlike Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localEulerAngles { get { return euler; } set { euler = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); } }
		/// <summary>
		/// Angles simply add to the parent's, where Unity composes the rotations.
		/// </summary>
		public Vector3 eulerAngles { get { return parentTransform == null ? euler : parentTransform.eulerAngles + euler; } set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.euler; } }
		public void Rotate(float x, float y, float z) { localEulerAngles = euler + new Vector3(x, y, z); }
		/// <summary>
		/// Matches a direct child's name only; Unity also takes a slash-separated path.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			// Reads and writes localPosition directly, while Unity measures it from the anchors'
			// reference point.
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
