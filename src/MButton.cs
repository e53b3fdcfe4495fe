using System;
using UnityEngine;

/// <summary>
/// Fires onDown when its collider is pressed and onClick when it is released over it.
/// </summary>
public class MButton : MUIComponent
{
	public Action<MButton> onDown;
	public Action<MButton> onClick;

	void OnMouseDown()
	{
		if (onDown != null)
			onDown(this);
	}

	void OnMouseUpAsButton()
	{
		if (onClick != null)
			onClick(this);
	}
}
