using UnityEngine;

/// <summary>
/// Builds the Game scene in code, as Unity would load it from the scene file, with blank
/// placeholders. Each problem is placed so that its tool's tap point (Game.cs's offset from the
/// object) is a point of one grid: point k is (-3.75 + 1.5*(k%6), 2.25 - 1.5*(k/6)). barb_ g is
/// tapped at point g, debris_ g at 14+g, a redness at the point of its splinter or debris, wart_ g
/// at 21+g, toenail_ g at 30+g, and long_nail_ g, with monstr_ g on it, at 5+6g with the scissors
/// and 0.4 higher with the spray.
/// </summary>
public static class GameScene
{
	static string[] sounds = { "DownSnd", "UpSnd", "sndHappy", "sndUkol", "sndKidOuch2", "sndShipci",
		"sndSpray", "sndMonstrScream", "sndTube", "sndNoznici", "sndPlastir" };

	public static void Register()
	{
		Host.RegisterScene("Game", Build);
	}

	static void Build()
	{
		Game game = new GameObject("Game").AddComponent<Game>();
		game.barb_ = Problems("barb_", 14, 0, 1, 1f, -1f);
		game.redness_barb_ = Problems("redness_barb_", 14, 0, 1, 1.2f, -0.6f);
		game.debris_ = Problems("debris_", 7, 14, 1, 1f, -1f);
		game.redness_debris_ = Problems("redness_debris_", 7, 14, 1, 1.2f, -0.6f);
		game.wart_ = Problems("wart_", 9, 21, 1, 1.2f, -0.6f);
		game.toenail_ = Problems("toenail_", 4, 30, 1, 1f, -0.7f);
		game.long_nail_ = Problems("long_nail_", 4, 5, 6, 1f, -2.4f);
		game.monstr_ = Problems("monstr_", 4, 5, 6, 1f, -2.4f);
		game.joint_ = new GameObject[] { Sprite("joint_0", 0, -3, 0) };
		game.dirt_bruise_ = new GameObject[] { Sprite("dirt_bruise_0", 0, 0, 0), Sprite("dirt_bruise_1", 0, -3, 0), Sprite("dirt_bruise_2", -2, -2, 0) };
		game.on_barb_ = new bool[14];
		game.on_redness_barb_ = new bool[14];
		game.on_debris_ = new bool[7];
		game.on_redness_debris_ = new bool[7];
		game.on_wart_ = new bool[9];
		game.on_toenail_ = new bool[4];
		game.on_long_nail_ = new bool[4];
		game.on_monstr_ = new bool[4];
		game.on_joint_ = new bool[1];
		game.on_dirt_bruise_ = new bool[3];

		game.tool_ = new GameObject[7];
		for (int i = 0; i < 7; i++)
			game.tool_[i] = Sprite("tool_" + i, 100, 100, -1);
		game.TOOLSS = new GameObject[6];
		for (int i = 0; i < 6; i++)
			game.TOOLSS[i] = Sprite("TOOLSS_" + i, -7 + i, 7, 0);
		game.hsSpritesArray = new Sprite[13];
		for (int i = 0; i < 13; i++)
			game.hsSpritesArray[i] = new Sprite();
		game.scrolltool = Sprite("scrolltool", 0, -7, 0);
		game.scrolltool.AddComponent<scrollToolLeftRight>();
		game.LabelTime = Label("LabelTime", 0, 7.5f, 0);
		Button("PauseBtn", 7, 7, 0);
		game.leftButton = Button("LeftArrow", -7, -7, 0);
		game.rightButton = Button("RightArrow", 7, -7, 0);
		foreach (string name in sounds)
		{
			GameObject sound = new GameObject(name);
			sound.AddComponent<AudioSource>();
			sound.AddComponent<MSound>();
		}

		game.pause = Popup<MPause>("Pause");
		game.finish = Popup<MFinish>("Finish");
		game.GOKaplya = Prefab(Sprite("GOKaplya", 0, 0, 0));
		game.GOKaplya.AddComponent<DushK>();
		game.GOKrem = Prefab(Sprite("GOKrem", 0, 0, -1));
		game.GOPlastir = Prefab(Sprite("GOPlastir", -2, -2, -1));
		game.frntWhite = Prefab(Sprite("frntWhite", 0, 0, -2));
	}

	/// <summary>
	/// count objects whose tap point, at (dx, dy) from each, is grid point first, first+stride, ...
	/// </summary>
	static GameObject[] Problems(string name, int count, int first, int stride, float dx, float dy)
	{
		GameObject[] problems = new GameObject[count];
		for (int g = 0; g < count; g++)
		{
			int k = first + g * stride;
			problems[g] = Sprite(name + g, -3.75f + 1.5f * (k % 6) - dx, 2.25f - 1.5f * (k / 6) - dy, 0);
		}
		return problems;
	}

	static GameObject Sprite(string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static GameObject Button(string name, float x, float y, float z)
	{
		GameObject o = Sprite(name, x, y, z);
		o.AddComponent<BoxCollider2D>();
		o.AddComponent<MButton>();
		return o;
	}

	static GameObject Label(string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.AddComponent<Renderer>();
		o.AddComponent<TextMesh>();
		o.AddComponent<MLabel>();
		return o;
	}

	static GameObject Prefab(GameObject template)
	{
		Host.MakePrefab(template);
		return template;
	}

	/// <summary>
	/// A popup over Game's buttons: its back, label and buttons nearer the camera than its root.
	/// Its fields are filled by name, as Unity fills them from the scene file.
	/// </summary>
	static GameObject Popup<T>(string name) where T : MScene, new()
	{
		GameObject root = new GameObject(name);
		root.transform.position = new Vector3(0, 0, -5);
		root.AddComponent<BoxCollider2D>();
		T popup = root.AddComponent<T>();
		popup.back = Sprite("back", 0, 0, -6);
		popup.back.transform.parent = root.transform;
		GameObject label = Label("label", 0, 3, -6);
		label.transform.parent = root.transform;
		typeof(T).GetField("label").SetValue(popup, label.GetComponent<MLabel>());
		string[] buttons = { "menuBtn", "resumeBtn", "replayBtn" };
		for (int i = 0; i < 3; i++)
		{
			GameObject button = Button(buttons[i], -3 + 3 * i, -3, -6);
			button.transform.parent = root.transform;
			typeof(T).GetField(buttons[i]).SetValue(popup, button.GetComponent<MButton>());
		}
		return Prefab(root);
	}
}
