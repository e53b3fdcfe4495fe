// The host's side of the stand-in for the Unity engine, not Unity's API: Unity's player loop, its
// scene loads and its screen, for the example and the tests to drive a scene with.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// The pointer (in world units), the button and the key for the next frame; the key counts
		/// for that frame only.
		/// </summary>
		public static Vector3 pointer;
		public static bool button;
		public static KeyCode key;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static string level;
		internal static Vector3 mouse;
		internal static bool down, wasDown;
		internal static KeyCode keyDown;
		static BoxCollider2D pressed;
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();

		/// <summary>
		/// builder makes the scene's objects each time Application.LoadLevel(name) takes effect.
		/// </summary>
		public static void RegisterScene(string name, Action builder)
		{
			builders[name] = builder;
		}

		/// <summary>
		/// Takes an object and its children out of the scene, as a template for Instantiate.
		/// </summary>
		public static void MakePrefab(GameObject template)
		{
			scene.Remove(template);
			foreach (Transform child in template.transform.children)
				MakePrefab(child.gameObject);
		}

		/// <summary>
		/// One frame: input, mouse messages, Start, Update, then destroys and a scene load.
		/// </summary>
		public static void Step()
		{
			mouse = pointer;
			wasDown = down;
			down = button;
			keyDown = key;
			key = KeyCode.None;
			if (Input.GetMouseButtonDown(0))
			{
				pressed = Hit();
				if (pressed != null)
					SendAll(pressed.gameObject, "OnMouseDown");
			}
			else if (Input.GetMouseButtonUp(0))
			{
				if (pressed != null && pressed == Hit())
					SendAll(pressed.gameObject, "OnMouseUpAsButton");
				pressed = null;
			}

			Object[] running = Object.FindObjectsOfType(typeof(MonoBehaviour));
			foreach (MonoBehaviour b in running)
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in running)
				Send(b, "Update");

			foreach (GameObject o in destroyed.ToArray())
				Remove(o);
			destroyed.Clear();
			if (level != null)
			{
				string name = level;
				level = null;
				pressed = null;
				foreach (GameObject o in scene.ToArray())
					Remove(o);
				Console.WriteLine("scene " + name);
				if (builders.ContainsKey(name))
					builders[name]();
			}
		}

		/// <summary>
		/// Prints each object that the camera sees with an enabled renderer: its name and position,
		/// its text, and its colour's alpha where that is below 1.
		/// </summary>
		public static void Show()
		{
			float view = Camera.main.orthographicSize;
			foreach (GameObject o in scene)
			{
				Renderer r = o.renderer;
				Vector3 p = o.transform.position;
				if (r == null || !r.enabled || Math.Abs(p.x) > view || Math.Abs(p.y) > view)
					continue;
				string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", o.name, p.x, p.y);
				TextMesh text = o.GetComponent<TextMesh>();
				if (text != null)
					line += " \"" + text.text + "\"";
				SpriteRenderer sprite = r as SpriteRenderer;
				float alpha = Math.Min(r.material.color.a, sprite != null ? sprite.color.a : 1);
				if (alpha < 1)
					line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", alpha);
				Console.WriteLine(line);
			}
		}

		/// <summary>
		/// The nearest collider (smallest z) under the pointer.
		/// </summary>
		static BoxCollider2D Hit()
		{
			BoxCollider2D nearest = null;
			foreach (GameObject o in scene)
			{
				BoxCollider2D c = o.GetComponent<BoxCollider2D>();
				Vector3 p = o.transform.position;
				if (c != null && Math.Abs(mouse.x - p.x) <= c.size.x / 2 && Math.Abs(mouse.y - p.y) <= c.size.y / 2
					&& (nearest == null || p.z < nearest.transform.position.z))
					nearest = c;
			}
			return nearest;
		}

		static void Remove(GameObject o)
		{
			if (scene.Remove(o))
				SendAll(o, "OnDestroy");
			foreach (Transform child in o.transform.children)
				Remove(child.gameObject);
		}

		static void SendAll(GameObject o, string message)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour)
					Send(c, message);
		}

		/// <summary>
		/// Calls the message's method of the most derived class that has one, private ones too.
		/// </summary>
		static void Send(Component c, string message)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
