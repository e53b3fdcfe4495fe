// A stand-in for the Unity engine, a host program that is not rebuilt here: the components that the
// game's scripts use. Nothing is drawn or played: a sound prints "sound NAME".
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>
	/// A blank placeholder: no art is loaded.
	/// </summary>
	public class Sprite : Object
	{
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// Centred on its object's position.
	/// </summary>
	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Console.WriteLine("sound " + gameObject.name);
		}
	}

	/// <summary>
	/// The one orthographic camera, at z -10 over (0, 0), seeing orthographicSize units each way.
	/// Screen points are world units here.
	/// </summary>
	public class Camera : Component
	{
		static Camera mainCamera = new Camera();
		public float orthographicSize = 8;

		public static Camera main
		{
			get { return mainCamera; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x, position.y, position.z - 10);
		}
	}
}
