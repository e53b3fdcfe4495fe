// A stand-in for the Unity engine, a host program that is not rebuilt here: its objects, components
// and transforms, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components into the scene as "NAME(Clone)"; the
		/// copy's fields that point inside the original point at the copy's own parts.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, copies);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add((GameObject)obj);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject o in Host.scene)
				foreach (Component c in o.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			return found.ToArray();
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.transform.position = original.transform.position;
			copy.transform.parent = parent;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				copies[c] = n;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					Object inside = value as Object;
					Material material = value as Material;
					if (inside != null && copies.ContainsKey(inside))
						value = copies[inside];
					else if (material != null)
						value = new Material { color = material.color };
					f.SetValue(to, value);
				}
			}
		}
	}

	/// <summary>
	/// A new GameObject is in the scene at once, until Destroy, a scene load or Host.MakePrefab.
	/// </summary>
	public sealed class GameObject : Object
	{
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Host.scene.Add(this);
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(delegate (GameObject o) { return o.name == name; });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Its messages (Start, Update, OnDestroy, OnMouseDown, OnMouseUpAsButton) are called by name
	/// by the Host, private ones too.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	/// <summary>
	/// position is in world units; moving an object moves its children with it.
	/// </summary>
	public class Transform : Component
	{
		Vector3 world;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return world; }
			set
			{
				Vector3 moved = value - world;
				world = value;
				foreach (Transform child in children)
					child.position += moved;
			}
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
			}
		}
	}
}
