using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does Unity's part for the Game scene: loads it at level N (first argument, 1 by default) and plays
/// it on commands read one a line, in world units: tap X Y, hold X Y N, back, wait N, show.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (FormatException e)
			{
				Console.WriteLine("skipped \"" + line + "\": " + e.Message);
			}
		}
	}

	/// <summary>
	/// As the Levels screen does: level is one-based. Runs the load's frame and the scene's first.
	/// </summary>
	public static void Start(int level)
	{
		GameScene.Register();
		MApplication.instance.currentLevel = level - 1;
		Application.LoadLevel("Game");
		Frames(2);
	}

	public static void Run(string line)
	{
		string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
		case "tap":
			Press(w, 1);
			break;
		case "hold":
			Press(w, (int)Number(w, 3));
			break;
		case "back":
			Host.key = KeyCode.Escape;
			Host.Step();
			break;
		case "wait":
			Frames((int)Number(w, 1));
			break;
		case "show":
			Host.Show();
			MProfile profile = MApplication.instance.profile;
			string stars = "";
			for (int i = 0; i < 16; i++)
				stars += " " + profile.getStars(i);
			Console.WriteLine("currentLevel " + MApplication.instance.currentLevel + ", stars" + stars
				+ ", maxLevels " + profile.maxLevels + ", levels " + profile.levels);
			break;
		default:
			throw new FormatException("no such command");
		}
	}

	/// <summary>
	/// The button down at (X, Y) for the given frames, then up.
	/// </summary>
	static void Press(string[] w, int frames)
	{
		Host.pointer = new Vector3(Number(w, 1), Number(w, 2), 0);
		Host.button = true;
		Frames(frames);
		Host.button = false;
		Host.Step();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Host.Step();
	}

	static float Number(string[] w, int i)
	{
		if (i >= w.Length)
			throw new FormatException(w[0] + " needs " + i + " number(s)");
		return float.Parse(w[i], CultureInfo.InvariantCulture);
	}
}
