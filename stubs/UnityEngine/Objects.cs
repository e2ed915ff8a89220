// Stand-in for the Unity engine (not the engine itself): Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the attributes, with only the members that the game and the start use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object counts as null.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.Live().SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			var result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}

		// Copies the object with its children and components; references inside the copy point at the copies.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			var root = ((original as Component)?.gameObject ?? original as GameObject).Copy(null, map);
			root.name += "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
			return (T)map[original];
		}

		internal Object Clone() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
			foreach (var t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activated(this, value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		/// <summary>
		/// Children are searched whatever their active state, whereas Unity by default skips
		/// inactive ones.
		/// </summary>
		public T GetComponentInChildren<T>() => (T)(object)Tree().SelectMany(o => o.components).FirstOrDefault(c => c is T);

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			copy.components.Clear();
			map[this] = copy;
			foreach (var c in components)
			{
				var cc = (Component)c.Clone();
				cc.gameObject = copy;
				cc.Copied();
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.parent = parent;
			foreach (var child in transform.children.ToArray()) child.gameObject.Copy(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		internal virtual void Tick(float dt) { }
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Engine.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		internal override void Copied() => awoken = started = false;
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => up;
			// Local position and rotation are kept, so the world pose changes; Unity's parent
			// setter keeps the world pose instead.
			set { up?.children.Remove(this); up = value; up?.children.Add(this); }
		}
		public Transform GetChild(int index) => children[index];

		public Vector3 position
		{
			// localScale plays no part here, whereas Unity scales the local position by the
			// parents' scale.
			get => up == null ? localPosition : up.position + up.rotation * localPosition;
			set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
		}
		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
		}
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Translate(Vector3 translation) => position = position + TransformDirection(translation);
		internal override void Copied() => children = new List<Transform>();
	}

	public class RectTransform : Transform { }

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class ExecuteInEditMode : Attribute { }
}
