// A stand-in for the Unity engine, a host program that is not rebuilt here: time, input, scene loads
// and random numbers, as the game's scripts read them.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// A frame is 1/60 s.
		/// </summary>
		public static float deltaTime
		{
			get { return 1f / 60f; }
		}
	}

	/// <summary>
	/// What the Host set for this frame; Down and Up are true in the frame where the button changed.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return Host.mouse; }
		}

		public static bool GetMouseButton(int button)
		{
			return Host.down;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return Host.down && !Host.wasDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !Host.down && Host.wasDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == Host.keyDown;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Host.level = name;
		}
	}

	public static class Random
	{
		static System.Random numbers = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)numbers.NextDouble() * (max - min);
		}
	}
}
