using UnityEngine;

/// <summary>
/// Shows its text through the object's TextMesh.
/// </summary>
public class MLabel : MUIComponent
{
	public string text
	{
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}
}
