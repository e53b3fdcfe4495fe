/*
 * Runs the in-game pause overlay. It sets the static shown flag and the shared pause flag on init,
 * and clears both on destroy. Resume only destroys the overlay, and Menu and Replay load a scene.
 * The overlay's parts go on the popup layer.
 */
using UnityEngine;

public class MPause : MScene
{
	public static bool shown = false;
	public MUIComponent label;
	public MButton menuBtn;
	public MButton resumeBtn;
	public MButton replayBtn;

	protected override void InitGui()
	{
		base.InitGui();
		
		shown = true;
		MApplication.instance.pause = true;
	
		menuBtn.onDown = delegate (MButton a) { 
			getSound("DownSnd").play();
		};
		
		menuBtn.onClick = delegate (MButton a) { 
			getSound("UpSnd").play();
			Application.LoadLevel("Menu");
		};
		
		resumeBtn.onDown = delegate (MButton a) { 
			getSound("DownSnd").play();
		};
		
		// Destroying the overlay fires OnDestroy, which lifts the pause without a scene load.
		resumeBtn.onClick = delegate (MButton a) { 
			getSound("UpSnd").play();
			Destroy(this.gameObject);		
		};
		
		replayBtn.onDown = delegate (MButton a) { 
			getSound("DownSnd").play();
		};
		
		replayBtn.onClick = delegate (MButton a) { 
			getSound("UpSnd").play();
			Application.LoadLevel("Game");
		};
	
		// The title comes from the localization table under the pause key.
		label.GetComponent<MLabel>().text = Localization.getText("pause");	
	
		back.renderer.sortingLayerName = "popup";
		label.renderer.sortingLayerName = back.renderer.sortingLayerName;
		label.renderer.sortingOrder = back.renderer.sortingOrder + 1;
		
		menuBtn.renderer.sortingLayerName = "popup";
		resumeBtn.renderer.sortingLayerName = "popup";
		replayBtn.renderer.sortingLayerName = "popup";
		
		GetComponent<BoxCollider2D>().size = new Vector2(15, 15);
	}
	
	/// <summary>
	/// Resets both flags so a new overlay can be shown and play continues.
	/// </summary>
	void OnDestroy()
	{
		shown = false;
		MApplication.instance.pause = false;
	}
}
