using UnityEngine;

/// <summary>
/// The base of a scene's script and of its popups: Start runs InitGui, and each frame the back key
/// runs OnBackClick before OnUpdate.
/// </summary>
public class MScene : MonoBehaviour
{
	/// <summary>
	/// A popup's background.
	/// </summary>
	public GameObject back;

	void Start()
	{
		InitGui();
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			OnBackClick();
		OnUpdate();
	}

	protected virtual void InitGui()
	{
	}

	protected virtual void OnBackClick()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	public MButton getButton(string name)
	{
		return GameObject.Find(name).GetComponent<MButton>();
	}

	public MSound getSound(string name)
	{
		return GameObject.Find(name).GetComponent<MSound>();
	}

	/// <summary>
	/// Gives the scene's sprites their sorting order from their depth: the nearer the camera, the
	/// higher the order.
	/// </summary>
	public void distribToLayer()
	{
		foreach (SpriteRenderer r in FindObjectsOfType(typeof(SpriteRenderer)))
			r.sortingOrder = (int)(-r.transform.position.z * 10);
	}
}
