using UnityEngine;

/// <summary>
/// The game's state across scene loads: a static instance, not a scene object, so no load ends it.
/// </summary>
public class MApplication
{
	public static MApplication instance = new MApplication();
	/// <summary>
	/// Zero-based: the Game scene plays level currentLevel+1.
	/// </summary>
	public int currentLevel;
	public bool pause;
	public MProfile profile = new MProfile();
}
