/*
 * Plays the scene by feeding Program command lines, then checks Game's public fields, its objects'
 * renderers and the lines printed to the console. Each test gets a fresh MApplication and its own
 * output, but Host's scene and statics such as MPause.shown carry over, so every test begins with
 * Start, whose scene load removes the earlier objects. Some tests set mission flags directly to
 * skip the steps before them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the Game scene that the example builds, through its commands. Tap points are those of
/// GameScene's grid. The tests share static state, so they run one at a time, in this one class.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Holds every line printed in one test, such as "sound NAME" and "scene NAME", for Count and
	/// the EndsWith checks.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests()
	{
		// xUnit makes a new instance for each test, so the level, pause flag and profile are reset
		// before every one.
		MApplication.instance = new MApplication();
		Console.SetOut(output);
	}

	static Game Start(int level)
	{
		// Program.Start steps the load's frame and the new scene's first, so Game's Start has run
		// by the time the test reads it.
		Program.Start(level);
		return GameObject.Find("Game").GetComponent<Game>();
	}

	static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	/// <summary>
	/// Right arrow taps, each waiting for the strip.
	/// </summary>
	static void Tool(int rights)
	{
		// The strip moves 15 × 1/60 = 0.25 units a frame, so one step of 1 takes four frames.
		for (int i = 0; i < rights; i++)
			Play("tap 7 -7", "wait 4");
	}

	/// <summary>
	/// Level 17 has no problems: the injection alone ends it at the next mission check.
	/// </summary>
	static Game Finish()
	{
		Game game = Start(17);
		// (0, -5) is the injection's tap point, and 61 frames are just over a second.
		Play("tap 0 -5", "wait 61");
		return game;
	}

	int Count(string line)
	{
		int n = 0;
		// The empty entry after the last newline matches no printed line.
		foreach (string printed in output.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
			if (printed == line)
				n++;
		return n;
	}

	static string Text(string name)
	{
		// A cloned popup's "label" child keeps its name, since only the root gets "(Clone)", and
		// its prefab template is out of the scene.
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void LevelStartShowsOnlyTheLevelsProblemsAndCountsPlayTime()
	{
		Game game = Start(1);
		int shown = 0;
		foreach (GameObject[] kind in new GameObject[][] { game.dirt_bruise_, game.barb_, game.redness_barb_, game.debris_,
			game.redness_debris_, game.joint_, game.toenail_, game.long_nail_, game.monstr_, game.wart_ })
			foreach (GameObject o in kind)
				if (o.renderer.enabled)
					shown++;
		Assert.Equal(5, shown);
		Assert.True(game.barb_[2].renderer.enabled && game.redness_barb_[10].renderer.enabled && game.wart_[3].renderer.enabled);
		Assert.NotNull(GameObject.Find("frntWhite(Clone)"));
		Assert.Equal("0:00", Text("LabelTime"));
		// 75 seconds show as 1:15 after one frame.
		game.ltime = 75;
		Play("wait 1");
		Assert.Equal("1:15", Text("LabelTime"));
	}

	[Fact]
	public void ArrowsWrapAroundTheSevenToolsAndTheStripFollows()
	{
		Game game = Start(1);
		// The left arrow wraps tool 0 to tool 6; the strip needs 24 of the 30 frames to cover 6
		// units and stops at x = -6.
		Play("tap -7 -7", "wait 30");
		Assert.Equal(6, game.selectedTool);
		Assert.Equal(-6f, game.scrolltool.transform.position.x);
		Play("tap 7 -7", "wait 30");
		Assert.Equal(0, game.selectedTool);
		Assert.Equal(0f, game.scrolltool.transform.position.x);
		// (1, -1) has no collider, so only the two arrow presses play DownSnd.
		Play("tap 1 -1");
		Assert.Equal(new Vector3(1, -1, 0), game.tool_[0].transform.position);
		Assert.Equal(2, Count("sound DownSnd"));
	}

	[Fact]
	public void AnArrowPressDuringAScrollOnlyRestartsIt()
	{
		Game game = Start(1);
		// The second press lands mid-scroll, so the selection stays 1, not 2.
		Play("tap 7 -7", "tap 7 -7", "wait 10");
		Assert.Equal(1, game.selectedTool);
		Assert.Equal(-1f, game.scrolltool.transform.position.x);
	}

	[Fact]
	public void TheInjectionTakesOnlyNearItsPoint()
	{
		Game game = Start(1);
		Play("tap 0 -3");
		Assert.False(game.mission_ukol);
		// joint_0 sits at (0, -3), and the injection takes 2 units below it.
		Play("tap 0 -5");
		Assert.True(game.mission_ukol);
		Assert.Equal(1, Count("sound sndUkol"));
		Assert.Equal(1, Count("sound sndKidOuch2"));
	}

	[Fact]
	public void TweezersTakeOutTheSplinterUnderThemOnlyAfterTheInjection()
	{
		Game game = Start(1);
		Tool(1);
		// Point 2 is (-3.75 + 1.5×2, 2.25) = (-0.75, 2.25), barb_2's; before the injection the
		// splinter stays and the tool returns to (100, 100).
		Play("tap -0.75 2.25");
		Assert.True(game.on_barb_[2]);
		Assert.Equal(new Vector3(100, 100, 0), game.tool_[1].transform.position);
		Play("tap -7 -7", "wait 4", "tap 0 -5", "tap 7 -7", "wait 4", "tap -0.75 2.25");
		Assert.False(game.on_barb_[2] || game.barb_[2].renderer.enabled);
		Assert.True(game.on_barb_[10]);
		Assert.Equal(1, Count("sound sndShipci"));
	}

	[Fact]
	public void SprayKillsTheMonsterUnderIt()
	{
		Game game = Start(16);
		Tool(2);
		// monstr_0 is sprayed 0.4 above point 5, (3.75, 2.25).
		Play("tap 3.75 2.65");
		Assert.False(game.on_monstr_[0] || game.monstr_[0].renderer.enabled);
		Assert.True(game.on_monstr_[1]);
		Assert.Equal(1, Count("sound sndSpray"));
		Assert.Equal(1, Count("sound sndMonstrScream"));
	}

	[Fact]
	public void TheShowerDropsWaterInTheWashAreaUntilTheDirtIsWashed()
	{
		Game game = Start(16);
		Tool(3);
		// Holding at (0, -4) makes no drop; holding over dirt_bruise_0 at (0, 0) does and starts
		// its fade.
		Play("hold 0 -4 5");
		Assert.Null(GameObject.Find("GOKaplya(Clone)"));
		Play("hold 0 0 30");
		Assert.NotNull(GameObject.Find("GOKaplya(Clone)"));
		Assert.True(game.dirt_bruise_[0].renderer.material.color.a < 1);
		Play("wait 62");
		Assert.Null(GameObject.Find("GOKaplya(Clone)"));
		Assert.False(game.mission_dush);
		Play("hold 0 0 75");
		Assert.True(game.mission_dush);
	}

	[Fact]
	public void CreamAfterTweezersAndWashingClearsWartsAndRedness()
	{
		Game game = Start(1);
		Play("tap 0 -5");
		Tool(1);
		// (2.25, 0.75) is point 10: column 4, row 1.
		Play("tap -0.75 2.25", "tap 2.25 0.75", "wait 61");
		// Three rights from the tweezers, tool 1, reach the cream, tool 4.
		Tool(3);
		// (-3.75, -3.75) is point 24 = 21+3, wart_3's.
		Play("tap -3.75 -3.75", "tap -0.75 2.25");
		Assert.False(game.on_wart_[3] || game.wart_[3].renderer.enabled);
		Assert.False(game.on_redness_barb_[2] || game.redness_barb_[2].renderer.enabled);
		Assert.True(game.on_redness_barb_[10]);
		Assert.NotNull(GameObject.Find("GOKrem(Clone)"));
		Assert.Equal(2, Count("sound sndTube"));
	}

	[Fact]
	public void CreamWaitsForWashingAndRednessForItsSplinter()
	{
		Game game = Start(16);
		game.mission_pinzet = true;
		Tool(4);
		Play("tap -2.25 2.25");
		Assert.Equal(0, Count("sound sndTube"));
		game.mission_dush = true;
		// (2.25, -2.25) is point 22 = 21+1, wart_1's; both taps play sndTube, but barb 1's redness
		// stays.
		Play("tap -2.25 2.25", "tap 2.25 -2.25");
		Assert.Equal(2, Count("sound sndTube"));
		Assert.True(game.on_redness_barb_[1]);
		Assert.False(game.on_wart_[1]);
	}

	[Fact]
	public void ScissorsCutTheLongNailUnderThem()
	{
		Game game = Start(16);
		Tool(5);
		// long_nail_0 is cut at point 5, (3.75, 2.25); long_nail_2, at point 17, stays.
		Play("tap 3.75 2.25");
		Assert.False(game.on_long_nail_[0] || game.long_nail_[0].renderer.enabled);
		Assert.True(game.on_long_nail_[2]);
		Assert.Equal(1, Count("sound sndNoznici"));
	}

	[Fact]
	public void ThePlasterCoversTheBruiseOnlyAfterTheTube()
	{
		Game game = Start(16);
		game.mission_pinzet = true;
		game.mission_dush = true;
		// The left arrow wraps to tool 6; (-2, -2) is dirt_bruise_2's position.
		Play("tap -7 -7", "wait 30", "tap -2 -2");
		Assert.False(game.mission_plastir);
		game.mission_tube = true;
		Play("tap 1 1");
		Assert.False(game.mission_plastir);
		Play("tap -2 -2");
		Assert.True(game.mission_plastir);
		Assert.False(game.dirt_bruise_[2].renderer.enabled);
		Assert.NotNull(GameObject.Find("GOPlastir(Clone)"));
		Assert.Equal(1, Count("sound sndPlastir"));
	}

	[Fact]
	public void TheMissionCheckPlaysHappyOnlyForMissionsThatTurnTrueAndFadesTheirHints()
	{
		Game game = Start(1);
		// The first check finds four missions already done and plays sndHappy for each; the second
		// plays none.
		Play("wait 61");
		Assert.True(game.mission_nogti && game.mission_dush && game.mission_plastir && game.mission_spray);
		Assert.Equal(4, Count("sound sndHappy"));
		Play("wait 61");
		Assert.Equal(4, Count("sound sndHappy"));
		Assert.True(game.TOOLSS[2].GetComponent<SpriteRenderer>().color.a <= 0);
		Assert.Equal(1f, game.TOOLSS[0].GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void AllMissionsDoneOpenTheFinishPopupAndMoveTheProfileOn()
	{
		PlayLevel1();
		Assert.Equal("Well done!", Text("label"));
		Assert.True(MApplication.instance.pause);
		MProfile profile = MApplication.instance.profile;
		// Level 1 is profile index 0, and currentLevel moves on to 1.
		Assert.Equal(3, profile.getStars(0));
		Assert.Equal(1, profile.maxLevels);
		Assert.Equal(1, profile.levels);
		Assert.Equal(1, MApplication.instance.currentLevel);
		// Replaying level 1 after level 17 keeps the furthest level reached.
		Finish();
		PlayLevel1();
		Assert.Equal(17, profile.maxLevels);
	}

	static void PlayLevel1()
	{
		Start(1);
		Play("tap 0 -5");
		Tool(1);
		Play("tap -0.75 2.25", "tap 2.25 0.75", "wait 61");
		Tool(3);
		Play("tap -3.75 -3.75", "tap -0.75 2.25", "tap 2.25 0.75", "wait 61");
	}

	[Fact]
	public void StarsGoByTimeAndAreNeverLowered()
	{
		int[] stars = new int[3];
		// On level 17 (index 16), 70 s gives 1 star and 40 s gives 2; a later 70 s run keeps 2.
		float[] times = { 70, 40, 70 };
		for (int i = 0; i < 3; i++)
		{
			Game game = Start(17);
			game.ltime = times[i];
			Play("tap 0 -5", "wait 61");
			stars[i] = MApplication.instance.profile.getStars(16);
		}
		Assert.Equal(new int[] { 1, 2, 2 }, stars);
	}

	[Fact]
	public void PauseFreezesPlayUntilResumed()
	{
		Game game = Start(1);
		Play("tap 7 7");
		Assert.Equal("Pause", Text("label"));
		Assert.True(MPause.shown && MApplication.instance.pause);
		float time = game.ltime;
		// Sixty paused frames add no time, and the left arrow selects nothing; (0, -3) is the
		// popup's resumeBtn.
		Play("wait 60", "tap -7 -7");
		Assert.Equal(time, game.ltime);
		Assert.Equal(0, game.selectedTool);
		Play("tap 0 -3", "wait 1");
		Assert.Null(GameObject.Find("Pause(Clone)"));
		Assert.True(game.ltime > time);
		Assert.Equal(2, Count("sound DownSnd"));
		Assert.Equal(2, Count("sound UpSnd"));
	}

	[Fact]
	public void EveryWayOutOfPauseResetsItsFlags()
	{
		// menuBtn at (-3, -3) and replayBtn at (3, -3) load Menu and Game; the back key closes the
		// popup without a load.
		string[] ways = { "tap -3 -3", "tap 3 -3", "back" };
		string[] scenes = { "scene Menu", "scene Game", null };
		for (int i = 0; i < 3; i++)
		{
			Start(1);
			Play("back", "wait 1");
			Assert.True(MPause.shown && MApplication.instance.pause);
			Play(ways[i]);
			Assert.False(MPause.shown || MApplication.instance.pause);
			Assert.Null(GameObject.Find("Pause(Clone)"));
			if (scenes[i] != null)
				Assert.EndsWith(scenes[i] + Environment.NewLine, output.ToString());
		}
	}

	[Fact]
	public void FinishPopupButtonsAndBackKeyLoadTheirScenes()
	{
		// The finish popup's buttons, from left to right, and then the back key.
		string[] ways = { "tap -3 -3", "tap 0 -3", "tap 3 -3", "back" };
		string[] scenes = { "Menu", "Levels", "Game", "Levels" };
		for (int i = 0; i < 4; i++)
		{
			Finish();
			Assert.NotNull(GameObject.Find("Finish(Clone)"));
			Play(ways[i]);
			Assert.EndsWith("scene " + scenes[i] + Environment.NewLine, output.ToString());
			Assert.False(MApplication.instance.pause);
		}
	}
}
