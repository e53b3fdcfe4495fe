/*
 * Runs the end-of-round popup. It sets the shared pause flag on init and hooks three buttons that
 * play a press sound and then a release sound before loading the Menu, Levels or Game scene. The
 * backdrop, label and buttons go on the popup layer.
 */
using UnityEngine;

public class MFinish : MPopup
{
	public MLabel label;
	public MButton menuBtn;
	public MButton resumeBtn;
	public MButton replayBtn;

	protected override void InitGui()
	{
		base.InitGui();
		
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
		
		resumeBtn.onClick = delegate (MButton a) { 
			getSound("UpSnd").play();
			MApplication.instance.pause = false;
			Application.LoadLevel("Levels");
		};
		
		replayBtn.onDown = delegate (MButton a) { 
			getSound("DownSnd").play();
		};
		
		replayBtn.onClick = delegate (MButton a) { 
			getSound("UpSnd").play();
			Application.LoadLevel("Game");
		};
	
		back.renderer.sortingLayerName = "popup";
		label.renderer.sortingLayerName = back.renderer.sortingLayerName;
		// Keeps the label drawn just above the backdrop.
		label.renderer.sortingOrder = back.renderer.sortingOrder + 1;
		
		menuBtn.renderer.sortingLayerName = "popup";
		resumeBtn.renderer.sortingLayerName = "popup";
		replayBtn.renderer.sortingLayerName = "popup";
		
		GetComponent<BoxCollider2D>().size = new Vector2(15, 15);
	}
	
	/// <summary>
	/// Unpauses however the popup goes, since Menu and Replay never clear the flag themselves.
	/// </summary>
	void OnDestroy()
	{
		MApplication.instance.pause = false;
	}
}
