using System;
using UnityEngine;

/// <summary>
/// The tool strip: tool n is in view when the strip stands at x = -n*step. setF starts a scroll,
/// which Upd carries on each frame until the strip reaches the tool; getF is 0 when it is idle.
/// </summary>
public class scrollToolLeftRight : MonoBehaviour
{
	public float step = 1f;
	public float speed = 15f;
	int f = 0;

	public void scroll(int n)
	{
		transform.position = new Vector3(-n * step, transform.position.y, transform.position.z);
	}

	/// <summary>
	/// dir is 1 from the left arrow, -1 from the right one.
	/// </summary>
	public void setF(int dir)
	{
		f = dir;
	}

	public int getF()
	{
		return f;
	}

	public void Upd(int n)
	{
		if (f == 0)
			return;
		float x = transform.position.x;
		float move = speed * Time.deltaTime;
		if (Math.Abs(-n * step - x) <= move)
		{
			scroll(n);
			f = 0;
		}
		else
			transform.position += new Vector3(-n * step > x ? move : -move, 0, 0);
	}
}
