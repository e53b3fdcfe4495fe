/*
 * Runs one level of a game in which the player removes sprites from the scene with seven tools.
 * loadLevel marks which sprites start present, and InitGui shows them and wires the pause and
 * tool-arrow buttons. Each frame, OnUpdate moves the selected tool with the pointer and applies
 * its click effect to the matching on_ flags and renderers, while also timing the level. Every 61
 * frames missionTest turns emptied flag groups into mission booleans. Once all seven missions are
 * true, Complete records stars from the elapsed time compared with stime. Several tools stay
 * parked until earlier missions are done.
 */
using UnityEngine;

public class Game : MScene {
	/// <summary>
	/// Checked only once, at the end of InitGui: a value of exactly 100 completes the level at once
	/// with three stars.
	/// </summary>
	public int health;
	public GameObject LabelTime;
	/// <summary>
	/// Each sprite array here has a bool array with the same name plus an on_ prefix, and the code
	/// indexes both with the same i, so each bool array needs at least as many entries as its
	/// sprite array.
	/// </summary>
	public GameObject[] dirt_bruise_;
	public GameObject[] barb_;
	public GameObject[] redness_barb_;
	public GameObject[] debris_;
	public GameObject[] redness_debris_;
	public GameObject[] joint_;
	public GameObject[] toenail_;
	public GameObject[] long_nail_;
	public GameObject[] monstr_;
	public GameObject[] wart_;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject pause;
	/// <summary>
	/// Both are recomputed every OnUpdate from whether a Pause(Clone) or Finish(Clone) object
	/// exists; while either is true, the timer and all tool handling stop.
	/// </summary>
	public bool onPause = false;
	public bool onFinish = false;
	public GameObject finish;
	public bool[] on_dirt_bruise_;
	public bool[] on_barb_;
	public bool[] on_redness_barb_;
	public bool[] on_debris_;
	public bool[] on_redness_debris_;
	public bool[] on_joint_;
	public bool[] on_toenail_;
	public bool[] on_long_nail_;
	public bool[] on_monstr_;
	public bool[] on_wart_;

	/// <summary>
	/// Turns off the renderer of every object in the array; a null entry throws.
	/// </summary>
	public void hsClearArm(GameObject [] a) {
		for(int i=0; i<a.Length; i++) {
			a[i].renderer.enabled=false;
		}
	}
	/// <summary>
	/// Copies b[i] into the renderer state of a[i] for every index of a, so b must be at least as
	/// long as a; extra entries in b are ignored.
	/// </summary>
	public void hsSetArm(GameObject [] a, bool[] b) {
		for(int i=0; i<a.Length; i++) {
			if(b[i])
				a[i].renderer.enabled=true;
			else
				a[i].renderer.enabled=false;
		}
	}

	/// <summary>
	/// Mission flags only go from false to true in the shown code, and all seven being true ends
	/// the level in OnUpdate.
	/// </summary>
	public bool mission_ukol=false;
	public bool mission_pinzet=false;
	public bool mission_spray=false;
	public bool mission_dush=false;
	public bool mission_tube=false;
	public bool mission_nogti=false;
	public bool mission_plastir=false;
	public GameObject[] debris_pos;
	/// <summary>
	/// Index 0 to 6 into tool_; the arrow buttons wrap it around that range, and OnUpdate branches
	/// on it.
	/// </summary>
	public int selectedTool=0;
	public GameObject tool;
	public GameObject[] tool_;
	public GameObject scrolltool;
	public GameObject GOKrem;
	public GameObject GOKaplya;
	public GameObject GOPlastir;
	/// <summary>
	/// Indexed by fixed numbers in OnUpdate (0 to 5, 10 and 12) to swap tool sprites, so it must
	/// hold at least 13 entries.
	/// </summary>
	public Sprite[] hsSpritesArray;
	public GameObject frntWhite;
	

	protected override void InitGui(){
		base.InitGui();
		// Syncs the tool scroller to the starting selectedTool before any arrow press.
		scrolltool.GetComponent<scrollToolLeftRight>().scroll(selectedTool);
		getButton("PauseBtn").onDown = delegate(MButton obj) {
			getSound("DownSnd").play();
		};
		getButton("PauseBtn").onClick = delegate(MButton obj) {
			getSound("UpSnd").play();
			showPause();
		};
		// The selection changes only when getF() reports 0, while setF(1) and the sound run on
		// every press. dt is zeroed so that a tool action in progress is dropped. Going left from
		// 0 wraps to 6.
		getButton("LeftArrow").onClick = delegate(MButton obj) {
			dt=0;
			if(scrolltool.GetComponent<scrollToolLeftRight>().getF()==0){
				if(selectedTool>0){
					selectedTool-=1;
				}
				else{
					selectedTool=6;
				}
			}
			scrolltool.GetComponent<scrollToolLeftRight>().setF(1);
			getSound("DownSnd").play();
		};
		// Mirrors the left arrow: from 6 it wraps to 0, and setF gets -1 instead of 1.
		getButton("RightArrow").onClick = delegate(MButton obj) {
			dt=0;
			if(scrolltool.GetComponent<scrollToolLeftRight>().getF()==0){
				if(selectedTool<6){
					selectedTool+=1;
				}
				else{
					selectedTool=0;
				}
			}
			scrolltool.GetComponent<scrollToolLeftRight>().setF(-1);
			getSound("DownSnd").play();
		};

		if (sortByLayer)
			distribToLayer();

		// currentLevel is offset by one because loadLevel numbers its layouts from 1. This call
		// must run before hsSetArm so that the flags it sets are shown.
		loadLevel(MApplication.instance.currentLevel+1);
		
		hsClearArm(dirt_bruise_);
		hsClearArm(barb_);
		hsClearArm(redness_barb_);
		hsClearArm(debris_);
		hsClearArm(redness_debris_);
		hsClearArm(joint_);
		hsClearArm(toenail_);
		hsClearArm(long_nail_);
		hsClearArm(monstr_);
		hsClearArm(wart_);

		// After these calls every renderer matches the on_ flag that loadLevel has just filled.
		hsSetArm(dirt_bruise_,  on_dirt_bruise_);
		hsSetArm(barb_,  on_barb_);
		hsSetArm(redness_barb_,  on_redness_barb_);
		hsSetArm(debris_,  on_debris_);
		hsSetArm(redness_debris_,  on_redness_debris_);
		hsSetArm(joint_,  on_joint_);
		hsSetArm(toenail_,  on_toenail_);
		hsSetArm(long_nail_,  on_long_nail_);
		hsSetArm(monstr_,  on_monstr_);
		hsSetArm(wart_,  on_wart_);

		Instantiate(frntWhite);

		// The health check comes after the scene is built, so the finish screen appears over a
		// fully set up level.
		if(health==100)
			Complete(true, 3);

	}

	void showPause()
	{
		// MPause.shown prevents a second pause instance while one is open.
		if(MPause.shown)
			return;

		Instantiate(this.pause);
	}

	void showFinish(string text)
	{
		// The new Finish(Clone) object is what OnUpdate and OnBackClick look up to know the level
		// has ended.
		MFinish finish = (Instantiate(this.finish) as GameObject).GetComponent<MFinish>();
		finish.label.text = text;
	}

	/// <summary>
	/// Lowers the SpriteRenderer alpha by 2 per second while it is above zero, so a fully opaque
	/// sprite fades in about half a second; the last step can take alpha slightly below zero.
	/// </summary>
	void decA(GameObject target){
		if(target.GetComponent<SpriteRenderer>().color.a>0){
			target.GetComponent<SpriteRenderer>().color-= new Color(0, 0, 0, 2f*Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Stars and maxLevels are only raised, never lowered. Advancing currentLevel makes a repeat
	/// Complete call apply to the next level.
	/// </summary>
	void Complete(bool complete, int stars)
	{
		// The win or lose screen is shown even when complete is false, in which case no progress
		// is saved.
		showFinish(Localization.getText(complete ? "win" : "lose"));
		
		if(complete)
		{
			if(stars > MApplication.instance.profile.getStars(MApplication.instance.currentLevel))
				MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);

			// Worked example: currentLevel 2 and maxLevels 2 give maxLevels 3, levels 3 and
			// currentLevel 3; since maxLevels then equals currentLevel, level 3's stars are set to
			// 0.
			if(MApplication.instance.profile.maxLevels < MApplication.instance.currentLevel+1)
				MApplication.instance.profile.maxLevels = MApplication.instance.currentLevel+1;

			MApplication.instance.profile.levels = MApplication.instance.currentLevel+1;

			MApplication.instance.currentLevel++;

			if(MApplication.instance.profile.maxLevels == MApplication.instance.currentLevel)
				MApplication.instance.profile.setStars(MApplication.instance.currentLevel, 0);
		}
	}
	
	protected override void OnBackClick()
	{
		base.OnBackClick();

		// With the finish screen up, back leaves to the Levels scene; otherwise it toggles the
		// pause screen by creating it or destroying the existing clone.
		if (GameObject.Find ("Finish(Clone)") == null) {
			if(GameObject.Find("Pause(Clone)") == null)
			showPause();
			else
				Destroy(GameObject.Find("Pause(Clone)"));
		}
		else
			Application.LoadLevel("Levels");
	}
	/// <summary>
	/// Recomputes mission flags from the on_ arrays; a flag is only ever set to true here, and
	/// sndHappy plays once, on the call where that flag changes. i counts flags still on within a
	/// group and is zeroed after each group, so it is 0 when the spray group starts.
	/// </summary>
	public void missionTest(){
		bool wasDone;
		wasDone=mission_nogti;
			int i=0;
		// nogti is met when no long nail remains on.
		for(int g=0; g<on_long_nail_.Length; g++) {
			if(on_long_nail_[g]){
				i++;
			}
		}
		if(i==0){
			mission_nogti=true;
		}
		i=0;
		if(wasDone!=mission_nogti){
			getSound("sndHappy").play();
		}


		// pinzet needs every barb flag and every debris flag off.
		wasDone=mission_pinzet;
		for(int g=0; g<on_barb_.Length; g++) {
			if(on_barb_[g]){
				i++;
			}
		}
		for(int g=0; g<on_debris_.Length; g++) {
			if(on_debris_[g]){
				i++;
			}
		}
		if(i==0){
			mission_pinzet=true;
		}
		i=0;
		if(wasDone!=mission_pinzet){
			getSound("sndHappy").play();
		}



		// tube needs warts, toenails and both redness arrays cleared, so the redness spots removed
		// by tool 4 count here.
		wasDone=mission_tube;
		for(int g=0; g<on_wart_.Length; g++) {
			if(on_wart_[g]){
				i++;
			}
		}

		for(int g=0; g<on_toenail_.Length; g++) {
			if(on_toenail_[g]){
				i++;
			}
		}		
		for(int g=0; g<on_redness_barb_.Length; g++) {
			if(on_redness_barb_[g]){
				i++;
			}
		}		
		for(int g=0; g<on_redness_debris_.Length; g++) {
			if(on_redness_debris_[g]){
				i++;
			}
		}
		if(i==0){
			mission_tube=true;
		}
		i=0;
		if(wasDone!=mission_tube){
			getSound("sndHappy").play();
		}



		wasDone=mission_dush;
		// Only entry 0 of on_dirt_bruise_ is checked. A level that never sets it meets dush on the
		// first check; for a level that does set it, tool 3 sets mission_dush directly, since the
		// shown code never clears this flag.
		if(!on_dirt_bruise_[0]){
			mission_dush=true;
		}
		if(wasDone!=mission_dush){
			getSound("sndHappy").play();
		}


		wasDone=mission_plastir;
		// Same pattern for entry 2 and plastir; tool 6 sets mission_plastir itself.
		if(!on_dirt_bruise_[2]){
			mission_plastir=true;
		}
		if(wasDone!=mission_plastir){
			getSound("sndHappy").play();
		}
		
		wasDone=mission_spray;
		// spray is met once every monstr flag is off.
		for(int g=0; g<on_monstr_.Length; g++) {
			if(on_monstr_[g]){
				i++;
			}
		}
		if(i==0){
			mission_spray=true;
		}
		i=0;
		if(wasDone!=mission_spray){
			getSound("sndHappy").play();
		}
	}

	/// <summary>
	/// Only sets flags to true, for layouts 1 to 16; any other k leaves every flag as it was. The
	/// highest indices used (13 for barb, 8 for wart, 6 for debris, 3 for long_nail, toenail and
	/// monstr) fix the minimum array lengths.
	/// </summary>
	public void loadLevel(int k){
		switch(k){
		// Barb and debris entries are set together with the redness entry of the same index, which
		// tool 4 can only remove after the barb or debris itself is gone.
		case 1:
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_barb_[10]=true;
			on_redness_barb_[10]=true;
			on_wart_[3]=true;
		break;
		case 2:
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_dirt_bruise_[0]=true;
			on_wart_[1]=true;
		break;
		case 3:
			on_barb_[4]=true;
			on_redness_barb_[4]=true;
			on_barb_[10]=true;
			on_redness_barb_[10]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_long_nail_[2]=true;
			on_wart_[4]=true;
		break;
		case 4:
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_dirt_bruise_[0]=true;
			on_dirt_bruise_[2]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
			on_wart_[6]=true;
		break;
		case 5:
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[7]=true;
			on_redness_barb_[7]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[6]=true;
			on_redness_debris_[6]=true;
			on_dirt_bruise_[0]=true;
			on_wart_[1]=true;
			on_wart_[2]=true;
			on_wart_[4]=true;
		break;
		case 6:
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[8]=true;
			on_redness_barb_[8]=true;
			on_barb_[13]=true;
			on_redness_barb_[13]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[1]=true;
			on_redness_debris_[1]=true;
			on_dirt_bruise_[0]=true;
			on_long_nail_[1]=true;
			on_long_nail_[3]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
		break;
		case 7:
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[7]=true;
			on_redness_barb_[7]=true;
			on_barb_[1]=true;
			on_redness_barb_[1]=true;
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_dirt_bruise_[0]=true;
			on_long_nail_[2]=true;
			on_long_nail_[0]=true;
			on_long_nail_[3]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
			on_wart_[6]=true;
			on_wart_[2]=true;
			on_wart_[5]=true;
		break;
		case 8:
			on_barb_[8]=true;
			on_redness_barb_[8]=true;
			on_barb_[9]=true;
			on_redness_barb_[9]=true;
			on_barb_[1]=true;
			on_redness_barb_[1]=true;
			on_barb_[10]=true;
			on_redness_barb_[10]=true;
			on_barb_[3]=true;
			on_redness_barb_[3]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_dirt_bruise_[0]=true;
			on_dirt_bruise_[2]=true;
			on_long_nail_[2]=true;
			on_toenail_[1]=true;
			on_toenail_[3]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
			on_wart_[6]=true;
			on_wart_[2]=true;
			on_wart_[5]=true;
		break;
		case 9:
			on_debris_[1]=true;
			on_redness_debris_[1]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_debris_[6]=true;
			on_redness_debris_[6]=true;
			on_dirt_bruise_[2]=true;
			on_toenail_[1]=true;
			on_toenail_[3]=true;
			on_monstr_[1]=true;
			on_monstr_[2]=true;
			on_monstr_[0]=true;
		break;
		case 10:
			on_barb_[1]=true;
			on_redness_barb_[1]=true;
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_barb_[3]=true;
			on_redness_barb_[3]=true;
			on_barb_[4]=true;
			on_redness_barb_[4]=true;
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[6]=true;
			on_redness_barb_[6]=true;
			on_barb_[7]=true;
			on_redness_barb_[7]=true;
			on_barb_[8]=true;
			on_redness_barb_[8]=true;
			on_barb_[9]=true;
			on_redness_barb_[9]=true;
			on_barb_[11]=true;
			on_redness_barb_[11]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[6]=true;
			on_redness_debris_[6]=true;
			on_toenail_[2]=true;
			on_toenail_[0]=true;
			on_wart_[2]=true;
			on_wart_[3]=true;
			on_wart_[6]=true;
		break;
		case 11:
			on_barb_[1]=true;
			on_redness_barb_[1]=true;
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_barb_[3]=true;
			on_redness_barb_[3]=true;
			on_barb_[4]=true;
			on_redness_barb_[4]=true;
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[6]=true;
			on_redness_barb_[6]=true;
			on_barb_[7]=true;
			on_redness_barb_[7]=true;
			on_barb_[8]=true;
			on_redness_barb_[8]=true;
			on_barb_[9]=true;
			on_redness_barb_[9]=true;
			on_barb_[11]=true;
			on_redness_barb_[11]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[6]=true;
			on_redness_debris_[6]=true;
			on_dirt_bruise_[0]=true;
			on_dirt_bruise_[2]=true;
			on_toenail_[3]=true;
			on_toenail_[1]=true;
			on_monstr_[1]=true;
			on_monstr_[2]=true;
			on_monstr_[3]=true;
			on_monstr_[0]=true;
		break;
		case 12:
			on_barb_[4]=true;
			on_redness_barb_[4]=true;
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[6]=true;
			on_redness_barb_[6]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_debris_[6]=true;
			on_redness_debris_[6]=true;
			on_dirt_bruise_[0]=true;
			on_dirt_bruise_[2]=true;
			on_long_nail_[1]=true;
			on_long_nail_[2]=true;
			on_long_nail_[3]=true;
			on_long_nail_[0]=true;
			on_monstr_[1]=true;
			on_monstr_[3]=true;
			on_monstr_[0]=true;
		break;
		case 13:
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[7]=true;
			on_redness_barb_[7]=true;
			on_barb_[1]=true;
			on_redness_barb_[1]=true;
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_dirt_bruise_[0]=true;
			on_long_nail_[2]=true;
			on_long_nail_[0]=true;
			on_long_nail_[3]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
			on_wart_[6]=true;
			on_wart_[2]=true;
			on_wart_[5]=true;
		break;
		case 14:
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[7]=true;
			on_redness_barb_[7]=true;
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_dirt_bruise_[0]=true;
			on_long_nail_[1]=true;
			on_long_nail_[0]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
			on_wart_[6]=true;
			on_wart_[2]=true;
			on_wart_[5]=true;
			on_wart_[4]=true;
			on_wart_[7]=true;
			on_wart_[8]=true;
		break;
		case 15:
			on_barb_[1]=true;
			on_redness_barb_[1]=true;
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_barb_[3]=true;
			on_redness_barb_[3]=true;
			on_barb_[4]=true;
			on_redness_barb_[4]=true;
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_dirt_bruise_[0]=true;
			on_dirt_bruise_[2]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
		break;
		case 16:
			on_barb_[1]=true;
			on_redness_barb_[1]=true;
			on_barb_[2]=true;
			on_redness_barb_[2]=true;
			on_barb_[3]=true;
			on_redness_barb_[3]=true;
			on_barb_[4]=true;
			on_redness_barb_[4]=true;
			on_barb_[5]=true;
			on_redness_barb_[5]=true;
			on_barb_[6]=true;
			on_redness_barb_[6]=true;
			on_barb_[7]=true;
			on_redness_barb_[7]=true;
			on_debris_[2]=true;
			on_redness_debris_[2]=true;
			on_debris_[5]=true;
			on_redness_debris_[5]=true;
			on_debris_[3]=true;
			on_redness_debris_[3]=true;
			on_debris_[4]=true;
			on_redness_debris_[4]=true;
			on_dirt_bruise_[0]=true;
			on_dirt_bruise_[2]=true;
			on_long_nail_[2]=true;
			on_long_nail_[0]=true;
			on_long_nail_[3]=true;
			on_wart_[1]=true;
			on_wart_[3]=true;
			on_wart_[6]=true;
			on_wart_[2]=true;
			on_wart_[5]=true;
			on_monstr_[1]=true;
			on_monstr_[3]=true;
			on_monstr_[0]=true;
		break;
		default:
		break;

		}
	}
	
	protected override void OnUpdate()
	{
		base.OnUpdate();
		// Pause and finish state come from looking up the clone objects by name, so they follow
		// whatever creates or destroys those objects.
		if(GameObject.Find("Pause(Clone)")==null)
			onPause=false; 
		else
			onPause=true;
		
		if(GameObject.Find("Finish(Clone)")==null)
			onFinish=false; 
		else
			onFinish=true;
		
		if(!onPause && !onFinish){
			ltime+=Time.deltaTime;
			// Example: ltime 65.3 gives m 1 and s 5, shown as 1:05; the zero is padded in only
			// when s is below 10.
			int m = (int)(ltime / 60.0f);
			int s = (int)(ltime % 60.0f);
			if(s<10){
				LabelTime.GetComponent<MLabel>().text = m + ":0" + s;
			}
			else{
				LabelTime.GetComponent<MLabel>().text = m + ":" + s;
			}
			scrolltool.GetComponent<scrollToolLeftRight>().Upd(selectedTool);
			// arrowsResized limits the collider resize to the first unpaused frame.
			if(arrowsResized==0){
				arrowsResized++;
				leftButton.GetComponent<BoxCollider2D>().size = new Vector2(1.85f, 1.55f);
				rightButton.GetComponent<BoxCollider2D>().size = new Vector2(1.85f, 1.55f);
			}

			// Every tool except the selected one is parked at (100, 100, 0), outside the box in
			// which tools follow the pointer.
			for(int i=0; i<tool_.Length; i++){
				if(i!=selectedTool){
					tool_[i].transform.position= new Vector3(100, 100, 0);
				}
			}

			// mousePosition has z 0, so the point lands at the camera's depth, and the +10 moves
			// it forward along z.
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition)+new Vector3(0, 0, 10);


			// Tools follow the pointer only inside x −4.5 to 4.5 and y −6 to 3. A press inside
			// this box makes dt positive, which activates the tool branches below.
			if (pos.y < 3 && pos.y > -6 && pos.x > -4.5f && pos.x < 4.5f) {
				if (Input.GetMouseButtonDown (0)) {
					dt += Time.deltaTime;
				}
				tool_ [selectedTool].transform.position = pos;
			}

			// dt > 0 means an action is running: it grows by deltaTime each frame. Each tool
			// either resets it to 0 after 0.5 s, restarts it at 0.01 on release, or clamps it at
			// 1.2 so it stays positive.
			if(dt>0){
				dt+=Time.deltaTime;
				// Tool 5 cuts long nails on button release.
				if(selectedTool==5){
					if(dt>0.5f){
						tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[0];
						dt=0;
					}
					else if(Input.GetMouseButtonUp(0)){
						// Setting dt to 0.01 keeps this block active, so the active sprite stays
						// until the reset after 0.5 s.
						dt=0.01f;
						tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[1];
						getSound("sndNoznici").play();
						int i=0;
						// A nail is cut when the release point is within 0.6 of its position
						// shifted by (+1, −2.4). i counts nails that were on before this release,
						// including any cut now, so mission_nogti is set here only when none were
						// left; otherwise missionTest sets it.
						for(int g=0; g<long_nail_.Length; g++) {
							if(on_long_nail_[g]){
								Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
								float distanceTo = Vector2.Distance(new Vector2(long_nail_[g].transform.position.x+1, long_nail_[g].transform.position.y-2.4f), new Vector2(pointerPos.x, pointerPos.y));
								if(distanceTo < 0.6){
									on_long_nail_[g]=false;
									long_nail_[g].renderer.enabled=false;
								}
								i++;
							}
						}
						if(i==0)
							mission_nogti=true;
					}
				}
				
				// Clamping dt at 1.2 keeps this branch running after the first press until an
				// arrow press zeroes dt.
				if(selectedTool==0){
					if(dt>1f){
						dt=1.2f;
					}
					if(mission_ukol){
						tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[12];
					}
					else{
						tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[10];
					}
					if(!mission_ukol){
						if(Input.GetMouseButtonUp(0)){
							Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							// A release within 1.3 of (0, −5) completes ukol, which tool 1 and the
							// tool parking at the end of OnUpdate depend on.
							float distanceTo = Vector2.Distance(new Vector2(0, -5), new Vector2(pointerPos.x, pointerPos.y));
							if(distanceTo < 1.3){
								mission_ukol=true;
								getSound("sndUkol").play();
								getSound("sndKidOuch2").play();
								
							}
						}
					}
				}
				
				// Does nothing until ukol is done. A release removes every debris and barb whose
				// position shifted by (+1, −1) lies within 0.6 of the pointer, so one release can
				// remove several.
				if(selectedTool==1){
					if(mission_ukol){
						if(dt>0.5f){
							tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[2];
							dt=0;
						}
						else if(Input.GetMouseButtonUp(0)){
							dt=0.01f;
							tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[3];
							getSound("sndShipci").play();
							for(int g=0; g<debris_.Length; g++) {
								if(on_debris_[g]){
									Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
									float distanceTo = Vector2.Distance(new Vector2(debris_[g].transform.position.x+1, debris_[g].transform.position.y-1), new Vector2(pointerPos.x, pointerPos.y));
									if(distanceTo < 0.6){
										on_debris_[g]=false;
										debris_[g].renderer.enabled=false;
									}
								}
							}
							// This loop runs over on_barb_ but reads barb_ at the same index, so
							// barb_ must be at least as long as on_barb_.
							for(int g=0; g<on_barb_.Length; g++) {
								if(on_barb_[g]){
									Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
									float distanceTo = Vector2.Distance(new Vector2(barb_[g].transform.position.x+1, barb_[g].transform.position.y-1), new Vector2(pointerPos.x, pointerPos.y));
									if(distanceTo < 0.6){
										on_barb_[g]=false;
										barb_[g].renderer.enabled=false;
									}
								}
							}
						}
					}
				}
				
				if(selectedTool==2){
					if(dt>0.5f){
						tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[4];
						dt=0;
					}
					else if(Input.GetMouseButtonUp(0)){
						dt=0.01f;
						tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[5];
						getSound("sndSpray").play();
						for(int g=0; g<on_monstr_.Length; g++) {
							if(on_monstr_[g]){
								Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
								// A monster is hit when the pointer is within 0.7 of (x+1, y−2) or
								// within 1 of (x+2.2, y−2), where x, y is the position of the
								// long_nail_ entry at the same index.
								float distanceTo = Vector2.Distance(new Vector2(long_nail_[g].transform.position.x+1, long_nail_[g].transform.position.y-2f), new Vector2(pointerPos.x, pointerPos.y));
								float distanceTo2 = Vector2.Distance(new Vector2(long_nail_[g].transform.position.x+2.2f, long_nail_[g].transform.position.y-2), new Vector2(pointerPos.x, pointerPos.y));
								if(distanceTo < 0.7 || distanceTo2 < 1){
									getSound("sndMonstrScream").play();
									on_monstr_[g]=false;
									monstr_[g].renderer.enabled=false;
								}
							}
						}
					}
				}
				
				// Tool 3 acts on every frame the button is held, not per click, and only while the
				// pointer is in x −3 to 3 and y −2 to 3.
				if(selectedTool==3){
					if(Input.GetMouseButton(0)){
						Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						if(pointerPos.x<3 && pointerPos.x>-3 && pointerPos.y<3 && pointerPos.y>-2){
							Vector3 dropPos= tool_[selectedTool].transform.position+ new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-3.2f, -1.2f), 10);
							if(!mission_dush)
								Instantiate(GOKaplya, dropPos, new Quaternion());
							
							if(!mission_dush){
								Color dirtColor = dirt_bruise_[0].renderer.material.color;
								// The alpha is tested before it is lowered: from alpha 1, about
								// 101 held frames take it below 0, and the next held frame sets
								// mission_dush.
								if(dirtColor.a<0){
									dirtColor.a=0;
									mission_dush=true;
								}
								dirt_bruise_[0].renderer.material.color= new Color(dirtColor.r, dirtColor.g, dirtColor.b, dirtColor.a-(0.01f));
							}
						}
					}
				}
				
				// Usable only after pinzet and dush are done.
				if(selectedTool==4){
					if(mission_pinzet &&  mission_dush){
						if(Input.GetMouseButtonDown (0)){
							// Cream spawns on each press, offset from the pointer by (−1.4, 0.65)
							// and pushed forward by 10 in z.
							Vector3 creamPos= Camera.main.ScreenToWorldPoint(Input.mousePosition)+ new Vector3(-1.4f, 0.65f, 10);
							Instantiate(GOKrem, creamPos, new Quaternion());
							getSound("sndTube").play();
						}
						if(dt>0.5f){
							dt=0;
						}
						else if(Input.GetMouseButtonUp(0)){
							dt=0.01f;
							for(int g=0; g<on_toenail_.Length; g++) {
								if(on_toenail_[g]){
									Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
									float distanceTo = Vector2.Distance(new Vector2(toenail_[g].transform.position.x+1, toenail_[g].transform.position.y-0.7f), new Vector2(pointerPos.x, pointerPos.y));
									if(distanceTo < 0.7){
										on_toenail_[g]=false;
										toenail_[g].renderer.enabled=false;
									}
								}
							}
							for(int g=0; g<on_wart_.Length; g++) {
								if(on_wart_[g]){
									Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
									float distanceTo = Vector2.Distance(new Vector2(wart_[g].transform.position.x+1.2f, wart_[g].transform.position.y-0.6f), new Vector2(pointerPos.x, pointerPos.y));
									if(distanceTo < 0.7){
										on_wart_[g]=false;
										wart_[g].renderer.enabled=false;
									}
								}
							}
							// A redness spot is removed only once the debris (or, below, the barb)
							// at the same index is gone.
							for(int g=0; g<on_redness_debris_.Length; g++) {
								if(on_redness_debris_[g] && !on_debris_[g]){
									Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
									float distanceTo = Vector2.Distance(new Vector2(redness_debris_[g].transform.position.x+1.2f, redness_debris_[g].transform.position.y-0.6f), new Vector2(pointerPos.x, pointerPos.y));
									if(distanceTo < 0.7){
										on_redness_debris_[g]=false;
										redness_debris_[g].renderer.enabled=false;
									}
								}
							}
							for(int g=0; g<on_redness_barb_.Length; g++) {
								if(on_redness_barb_[g] && !on_barb_[g]){
									Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
									float distanceTo = Vector2.Distance(new Vector2(redness_barb_[g].transform.position.x+1.2f, redness_barb_[g].transform.position.y-0.6f), new Vector2(pointerPos.x, pointerPos.y));
									if(distanceTo < 0.7){
										on_redness_barb_[g]=false;
										redness_barb_[g].renderer.enabled=false;
									}
								}
							}
						}
					}
				}
				
				// Usable only after tube is done; dt is clamped the same way as for tool 0.
				if(selectedTool==6){
					if(mission_tube){
						if(dt>1f){
							dt=1.2f;
						}
						if(!mission_plastir){
							if(Input.GetMouseButtonUp(0)){
								Vector3 pointerPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
								float distanceTo = Vector2.Distance(new Vector2(-2f, -2f), new Vector2(pointerPos.x, pointerPos.y));
								// Besides a release within 2 of (−2, −2), pinzet and dush must
								// also be done. The patch hides dirt_bruise_[2] directly, leaving
								// on_dirt_bruise_[2] as it is.
								if(distanceTo < 2 && mission_pinzet && mission_dush){
									Instantiate(GOPlastir);
									mission_plastir=true;
									dirt_bruise_[2].renderer.enabled=false;
									getSound("sndPlastir").play();
								}
							}
						}
						else{
							// Once plastir is done, the tool is parked each frame this branch
							// runs.
							tool_[selectedTool].transform.position= new Vector3(100, 100, 0);
						}
					}
				}
			}
			else{
				// With no action running, tools 2 and 1 show their idle sprites.
				if(selectedTool==2){
					tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[4];
				}
				if(selectedTool==1){
					tool_[selectedTool].GetComponent<SpriteRenderer>().sprite=hsSpritesArray[2];
				}
			}
			
			
			// forwint counts frames: missionTest and the completion check run once every 61
			// unpaused frames.
			forwint++;
			if(forwint>60){
				forwint=0;
				missionTest();
				// !onFinish stops Complete from running twice. On the next frame the Finish(Clone)
				// exists, so the whole update is skipped.
				if(!onFinish && mission_dush && mission_nogti && mission_pinzet && mission_plastir && mission_spray && mission_tube && mission_ukol){
					// With stime 30, finishing at 45 s gives 2 stars, and finishing at 70 s gives
					// 1.
					if(ltime<stime)
						Complete(true, 3);
					else if(ltime<stime*2)
						Complete(true, 2);
					else
						Complete(true, 1);
				}
			}
			
			// Tools are gated by mission order: tools 1, 4 and 6 need ukol, tools 4 and 6 also
			// need pinzet, tool 6 needs tube, and tool 4 also needs dush. Parking here runs after
			// the tool was moved to the pointer, so a gated tool is not drawn there.
			if (!mission_ukol){
				tool_[1].transform.position= new Vector3(100, 100, 0);
				tool_[4].transform.position= new Vector3(100, 100, 0);
				tool_[6].transform.position= new Vector3(100, 100, 0);
			}
			else if (!mission_pinzet){
				tool_[4].transform.position= new Vector3(100, 100, 0);
				tool_[6].transform.position= new Vector3(100, 100, 0);
			}
			else if(!mission_tube){
				tool_[6].transform.position= new Vector3(100, 100, 0);
			}

			if(!mission_dush){
				tool_[4].transform.position= new Vector3(100, 100, 0);
			}
			// Each finished mission fades one TOOLSS entry at indices 0 to 5, so TOOLSS needs at
			// least six entries; plastir has no fade.
			if(mission_spray){
				decA(TOOLSS[2]);
			}
			if(mission_ukol){
				decA(TOOLSS[0]);
			}
			if(mission_pinzet){
				decA(TOOLSS[1]);
			}
			if(mission_dush){
				decA(TOOLSS[3]);
			}
			if(mission_tube){
				decA(TOOLSS[4]);
			}
			if(mission_nogti){
				decA(TOOLSS[5]);
			}


		}
	}



	/// <summary>
	/// Seconds: finishing under stime earns 3 stars, under twice stime earns 2, otherwise 1.
	/// </summary>
	public float stime=30f;
	int arrowsResized=0;
	public int forwint;
	/// <summary>
	/// Elapsed unpaused seconds, shown as m:ss in LabelTime.
	/// </summary>
	public float ltime;


	/// <summary>
	/// Zeroed by the arrow buttons and by each tool's reset; any positive value counts as an action
	/// in progress.
	/// </summary>
	public float dt=0;
	public float dtm=0;

	public GameObject[] TOOLSS;
	public bool[] vTOOLSS;

	public int prevSelectedTool=-1;

	public bool sortByLayer = true;
}
