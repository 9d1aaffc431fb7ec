// Stand-in for the game engine (UnityEngine): its player loop. The caller (the host) steps frames
// with simulated time; each frame calls Start, Update, due invokes, coroutines, trigger overlaps and
// delayed destroys, as the engine does. Repaint calls OnGUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Frames
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float at, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<(Object target, float at)> destroys = new List<(Object, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Empties the scene and the clock, as a fresh start of the player does.
		/// </summary>
		public static void Reset()
		{
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear();
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Time.timeScale = 1f;
			Input.Clear();
			Application.quitting = false;
		}

		public static IEnumerable<GameObject> All() { return objects.ToArray(); }

		public static void Step(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			foreach (Behaviour b in Live()) if (!b.started && b.live) { b.started = true; Call(b, "Start", null); }
			foreach (Behaviour b in Live()) if (b.live) Call(b, "Update", null);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > Time.time || !invokes.Contains(i)) continue;
				if (i.rate > 0f) i.at = Math.Max(i.at + i.rate, Time.time); else invokes.Remove(i);
				if (i.target) Call(i.target, i.method, null); else invokes.Remove(i);
			}
			foreach (var co in coroutines.ToArray())
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext()) coroutines.Remove(co);
			}
			Triggers();
			foreach (var d in destroys.ToArray()) if (d.at <= Time.time) { destroys.Remove(d); DestroyNow(d.target); }
			Input.EndFrame();
		}

		public static void Repaint()
		{
			foreach (Behaviour b in Live()) if (b.live) Call(b, "OnGUI", null);
		}

		static Behaviour[] Live() { return objects.SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.live).ToArray(); }

		static void Triggers()
		{
			Collider[] colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
			}
			touching = now;
		}

		/// <summary>
		/// Brings each script of the object (and, when deep, of its children) in line with whether it
		/// is active and enabled: Awake at the first activation, then OnEnable or OnDisable.
		/// </summary>
		internal static void Refresh(GameObject g, bool deep)
		{
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
			{
				if (g.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
				bool want = g.activeInHierarchy && b.on && !b.destroyed;
				if (want && !b.live) { b.live = true; Call(b, "OnEnable", null); }
				else if (!want && b.live) { b.live = false; Call(b, "OnDisable", null); }
			}
			if (deep) foreach (Transform child in g.transform) Refresh(child.gameObject, true);
		}

		static void DestroyNow(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (!g) return;
			g.destroyed = true;
			Refresh(g, true);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			Forget(g);
		}

		static void Forget(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform) Forget(child.gameObject);
		}

		/// <summary>
		/// Calls a script's message by name, with its argument when it takes one. An exception is
		/// logged and the frame goes on, as in the engine. Returns whether a receiver was found.
		/// </summary>
		internal static bool Call(Component c, string method, object value)
		{
			MethodInfo m = Find(c, method);
			if (m == null) return false;
			Run(c, method, value);
			return true;
		}

		static MethodInfo Find(Component c, string method)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) return m;
			}
			return null;
		}

		internal static object Run(Component c, string method, object value)
		{
			MethodInfo m = Find(c, method);
			ParameterInfo[] p = m.GetParameters();
			object[] args = p.Length == 0 ? null : p.Select((q, i) => i == 0 && value != null ? value : q.HasDefaultValue ? q.DefaultValue : null).ToArray();
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Copies an object with its children and components: public fields are copied, and those
		/// that point inside the copied hierarchy point into the copy. Scripts wake once placed.
		/// </summary>
		internal static T Clone<T>(T original, Action<Transform> place) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(source, map, true);
			foreach (var pair in map) if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			place?.Invoke(copy.transform);
			copy.active = source.active;
			Refresh(copy, true);
			return (T)map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map, bool root)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = source.tag;
			copy.active = !root && source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform) Copy(child.gameObject, map, false).transform.SetParent(copy.transform);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform tf)
			{
				var tt = (Transform)to;
				tt.localPosition = tf.localPosition; tt.euler = tf.euler; tt.localScale = tf.localScale;
				return;
			}
			if (from is Behaviour bf) ((Behaviour)to).on = bf.on;
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(from);
				if (v is Object o && map.TryGetValue(o, out Object inside)) v = inside;
				else if (v is Array a) { Array b = (Array)a.Clone(); for (int i = 0; i < b.Length; i++) if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) b.SetValue(m, i); v = b; }
				else if (v is IList l && v.GetType().IsGenericType) v = Activator.CreateInstance(v.GetType(), l);
				f.SetValue(to, v);
			}
		}
	}
}
