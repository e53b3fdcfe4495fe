using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's progress: stars by zero-based level, 0 where none were won.
/// </summary>
public class MProfile
{
	public int maxLevels;
	public int levels;
	Dictionary<int, int> stars = new Dictionary<int, int>();

	public int getStars(int level)
	{
		int s;
		return stars.TryGetValue(level, out s) ? s : 0;
	}

	public void setStars(int level, int s)
	{
		stars[level] = s;
	}
}
