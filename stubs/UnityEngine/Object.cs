// Stand-in for the Unity engine, not Unity: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return Engine.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.Clone(original, null, null, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Clone(original, position, rotation, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return Engine.Clone(original, position, rotation, parent);
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			// A component passed here gives null and then a NullReferenceException, whereas Unity
			// accepts a component and keeps its GameObject.
			GameObject go = target as GameObject;
			go.transform.root.gameObject.keptOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Object o in Engine.FindAll(typeof(T))) return (T)o;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Engine.FindAll(type);
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfValue = true;
		[NonSerialized] internal bool keptOnLoad;
		[NonSerialized] internal bool isPrefab;
		[NonSerialized] internal readonly int order;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			order = Engine.Register(this);
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
		}

		// Host side: an object that belongs to no scene (an asset): no lifecycle, never found or hit.
		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool isPrefabObject { get { return transform.root.gameObject.isPrefab; } }
		internal bool isLive { get { return !destroyed && !isPrefabObject; } }

		public void SetActive(bool value) { Engine.SetActive(this, value); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.InitSerialized(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return (T)(object)FindInChildren(this, typeof(T)); }
		static Component FindInChildren(GameObject go, Type type)
		{
			Component c = go.GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in go.transform.children)
			{
				if (!child.gameObject.activeSelfValue) continue;
				c = FindInChildren(child.gameObject, type);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		/// <summary>
		/// Read-only in this stub; Unity's Component.tag also has a setter that sets the
		/// GameObject's tag.
		/// </summary>
		public string tag { get { return owner.tag; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, onEnabled, started;
		[NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void StopAllCoroutines() { coroutines.Clear(); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 m_LocalPosition;
		public Quaternion m_LocalRotation = Quaternion.identity;
		public Vector3 m_LocalScale = Vector3.one;

		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		/// <summary>
		/// Only a getter here; Unity's Transform.eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) return m_LocalScale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? m_LocalRotation : parentTransform.rotation * m_LocalRotation; }
			set { m_LocalRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// 2D: x and y follow the parent's rotation and scale; z adds up, so depth survives a flat (z = 0) scale.
		public Vector3 TransformPoint(Vector3 local)
		{
			Vector3 s = lossyScale;
			Vector3 xy = rotation * new Vector3(local.x * s.x, local.y * s.y, 0);
			Vector3 p = position;
			return new Vector3(p.x + xy.x, p.y + xy.y, p.z + local.z);
		}

		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = position;
			Vector3 s = lossyScale;
			Vector3 xy = Quaternion.Inverse(rotation) * new Vector3(world.x - p.x, world.y - p.y, 0);
			return new Vector3(s.x == 0 ? 0 : xy.x / s.x, s.y == 0 ? 0 : xy.y / s.y, world.z - p.z);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? m_LocalPosition : parentTransform.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == this) return;
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 p = newParent == null ? Vector3.one : newParent.lossyScale;
				m_LocalScale = new Vector3(p.x == 0 ? m_LocalScale.x : worldScale.x / p.x,
					p.y == 0 ? m_LocalScale.y : worldScale.y / p.y, p.z == 0 ? m_LocalScale.z : worldScale.z / p.z);
			}
			Engine.ParentChanged(this);
		}

		public void Rotate(Vector3 eulers) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}

	/// <summary>
	/// An empty subclass: none of Unity's RectTransform members such as anchors, pivot or sizeDelta
	/// exist in this stub.
	/// </summary>
	public class RectTransform : Transform { }
}
