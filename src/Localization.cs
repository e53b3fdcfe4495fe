/*
 * Gives a fixed English text for each key; an unknown key throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localization
{
	static Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "win", "Well done!" },
		{ "lose", "Try again!" },
		{ "pause", "Pause" }
	};

	public static string getText(string key)
	{
		return texts[key];
	}
}
