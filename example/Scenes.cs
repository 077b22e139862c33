/*
 * Builds each scene in code the way a scene file would. The small helpers create a GameObject,
 * parent it, set its local position and add the renderer, label, collider or sound it needs. The
 * scene methods then fill the components' public fields with references to one another. Game
 * builds the playable scene and keeps its music in Bgm, which Host plays after loading that scene;
 * Inventory and Sdk build the two example scenes, and Sdk keeps its callback in Callback.
 * Clickable adds the Collider that Host's click needs, and Screenshot lists only objects given a
 * widget, TextMesh or enabled renderer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The three scenes as the Unity scenes would hold them: objects, hierarchy, components and their
/// serialized fields. Art is blank placeholders named after what they show.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set only by Game; loading another scene leaves it as it was.
	/// </summary>
	public static AudioSource Bgm;
	public static MyCallback Callback;

	static GameObject Obj(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		// The parent is assigned before the position, so x and y end up as the offset from the
		// parent; with a null parent they are world coordinates.
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y, Material material)
	{
		GameObject go = Obj(name, parent, x, y);
		// The renderer is enabled by default, so Screenshot prints the position of every sprite
		// made here.
		go.AddComponent<Renderer>().material = material;
		return go;
	}

	static UILabel Label(string name, GameObject parent, float x, float y, string text)
	{
		UILabel label = Obj(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static GameObject Clickable(string name, GameObject parent, float x, float y, string text)
	{
		GameObject go = Label(name, parent, x, y, text).gameObject;
		// The collider is what Host's click looks for; a label without one is reported as
		// "collider off" or not found at all.
		go.AddComponent<Collider>();
		return go;
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		return Obj(name, parent, 0, 0).AddComponent<AudioSource>();
	}

	static Material Art(string name)
	{
		Material material = new Material(name);
		material.mainTexture = new Texture(name);
		return material;
	}

	static Texture[] Textures(string name, int count)
	{
		Texture[] textures = new Texture[count];
		for(int i = 0; i < count; i++)
		{
			// The index is appended to the name: Textures("cloud", 3) gives cloud0, cloud1 and
			// cloud2.
			textures[i] = new Texture(name + i);
		}
		return textures;
	}

	static T[] Fill<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for(int i = 0; i < count; i++)
		{
			items[i] = make(i);
		}
		return items;
	}

	/// <summary>
	/// A panel that NGUI slides between from (factor 0) and to (factor 1) through its UIPlayTween.
	/// </summary>
	static UIPlayTween Panel(string name, GameObject parent, Vector3 from, Vector3 to, bool active)
	{
		// The panel starts at from, and its tween stays disabled until something plays it. Of the
		// four panels Game makes, only Title is created active.
		GameObject go = Obj(name, parent, from.x, from.y);
		TweenPosition tween = go.AddComponent<TweenPosition>();
		tween.from = from;
		tween.to = to;
		tween.duration = 0.3f;
		tween.enabled = false;
		go.SetActive(active);
		return go.AddComponent<UIPlayTween>();
	}

	public static void Game()
	{
		// Host's native command and the Android side both look this object up by the exact name
		// "EvsarixGameObject".
		Obj("Saving", null, 0, 0).AddComponent<Saving>();
		Obj("EvsarixGameObject", null, 0, 0).AddComponent<EvsarixGameObject>();

		GameObject sounds = Obj("Sounds", null, 0, 0);
		Bgm = Sound("BGM", sounds);
		AudioSource buttonSound = Sound("ButtonSound", sounds);
		AudioSource blue = Sound("Blue", sounds);
		AudioSource red = Sound("Red", sounds);
		AudioSource gameOver = Sound("GameOver", sounds);
		AudioSource clear = Sound("Clear", sounds);
		SoundCheck soundCheck = sounds.AddComponent<SoundCheck>();
		// Bgm is the only music source; the five other sounds make up the effects list in the
		// order button, blue, red, game over, clear.
		soundCheck.sound_bgm = new AudioSource[] { Bgm };
		soundCheck.sound_sfx = new AudioSource[] { buttonSound, blue, red, gameOver, clear };

		TimberAchievement google = Obj("GooglePlay", null, 0, 0).AddComponent<TimberAchievement>();
		google.leaderboard = new string[] { "leaderboard_level", "leaderboard_total", "leaderboard_combo" };

		// Monsters: one shared material a side, animated by Monster; trap prefabs for pool types 0-2.
		Material[] monsterArt = { Art("monster_middle"), Art("monster_left"), Art("monster_right") };
		Monster monster = Obj("Monsters", null, 0, 0).AddComponent<Monster>();
		// Only the left and right materials go here; the middle one is used by trap type 0 alone.
		monster.mon = new Material[] { monsterArt[1], monsterArt[2] };
		monster.monType = Textures("monster_frame", 4);
		monster.Delay = 0.25f;

		Auto_Generation pool = Obj("Pool", null, 0, 0).AddComponent<Auto_Generation>();
		pool.Grow = true;
		pool.PoolAmount = 10;
		// Trap types 0, 1 and 2 take monsterArt[type] and the same number as Direction, so type 0
		// is the middle material, 1 the left and 2 the right.
		pool.PoolObject = Fill(3, type => {
			GameObject trap = Sprite("Trap" + type, null, 0, 0, monsterArt[type]);
			TrapPersonal personal = trap.AddComponent<TrapPersonal>();
			personal.Direction = type;
			personal.Delay = 0.05f;
			return Engine.Prefab(trap);
		});

		MainGameSystem system = Obj("GameSystem", null, 0, 0).AddComponent<MainGameSystem>();
		system.Limit = 1;
		system.StartPool = 8;
		system.Game_Direction = "Right";
		system.StartPoint = -2;
		system.Distance = 1;
		system.LevelStep = 10;
		system.monsterCreate = 0;
		system.Pool = pool;
		system.Clear = clear;
		// Pool and system now refer to each other: system.Pool is the pool and pool.CheckMiddle is
		// the system.
		pool.CheckMiddle = system;

		// The player starts at x -2, the same as system.StartPoint. The camera at x 1 is that
		// value plus follow.Distance of 3.
		GameObject player = Sprite("Player", null, -2, 0, Art("Character0"));
		GameObject camera = Obj("Main Camera", null, 1, 0);
		CameraFollow follow = camera.AddComponent<CameraFollow>();
		follow.player = player.transform;
		follow.System = system;
		follow.Distance = 3;

		Background background = Sprite("Background", null, 0, 2, Art("background0")).AddComponent<Background>();
		// The first background reuses the material the sprite already has, so index 0 and the
		// rendered material are the same object.
		background.bg = new Material[] { background.renderer.material, Art("background1"), Art("background2") };
		Mountian[] leapfrog = new Mountian[2];
		Background_Movement[] slide = new Background_Movement[2];
		string[] layers = { "Mountains", "Ground" };
		for(int i = 0; i < 2; i++)
		{
			// For i = 0, Mountains sits at y 1 with speed 0.1; for i = 1, Ground sits at y -1 with
			// speed 0.2.
			GameObject layer = Obj(layers[i], null, 0, 1 - 2 * i);
			slide[i] = layer.AddComponent<Background_Movement>();
			slide[i].speed = 0.1f * (i + 1);
			slide[i].duration = 0.1f;
			leapfrog[i] = layer.AddComponent<Mountian>();
			leapfrog[i].Distance = 10;
			// Fill calls the lambda at once, so layers[i] reads this iteration's i. The three
			// pieces sit at x 0, 10 and 20, which is Distance 10 apart.
			leapfrog[i].Mount = Fill(3, n => Sprite(layers[i] + n, layer, 10 * n, 0, Art(layers[i].ToLower())));
		}

		Cloud clouds = Obj("Clouds", null, 0, 0).AddComponent<Cloud>();
		clouds.Min_Time = 2;
		clouds.Max_Time = 4;
		clouds.MinStart = 2;
		clouds.MaxStart = 3;
		clouds.cloud_Material = Textures("cloud", 3);
		clouds.cloud = Fill(3, n => {
			// Each cloud is parented to Clouds and starts inactive, so Screenshot skips it until
			// it is activated.
			GameObject cloud = Obj("Cloud" + n, clouds.gameObject, 0, 0);
			cloud.AddComponent<UITexture>();
			Cloud_Personal drift = cloud.AddComponent<Cloud_Personal>();
			drift.Min_Speed = 0.01f;
			drift.Max_Speed = 0.03f;
			cloud.SetActive(false);
			return cloud;
		});

		GameObject banner = Obj("BannerSpace", null, 0, -3);
		// With the renderer disabled, Screenshot prints nothing for the banner space.
		banner.AddComponent<Renderer>().enabled = false;
		banner.AddComponent<BanGray>();

		Timmer timer = Obj("Timer", null, 0, 0).AddComponent<Timmer>();
		timer.MaxTime = 10;
		timer.StartSpeed = 1;
		timer.LevelSpeed = 0.25f;
		timer.StepTime = 0.3f;
		system.time = timer;

		// UI: NGUI root with the four panels that Button.Tween slides, the battle buttons and the quit dialog.
		GameObject ui = Obj("UI", null, 0, 0);
		ui.AddComponent<Lang>();
		ui.AddComponent<Language>();
		Button button = ui.AddComponent<Button>();
		// Title rests at the origin and slides up to y 600. The other three panels start at y -600
		// and slide to the origin.
		UIPlayTween title = Panel("Title", ui, Vector3.zero, new Vector3(0, 600, 0), true);
		UIPlayTween select = Panel("CharacterSelect", ui, new Vector3(0, -600, 0), Vector3.zero, false);
		UIPlayTween options = Panel("Options", ui, new Vector3(0, -600, 0), Vector3.zero, false);
		UIPlayTween results = Panel("Results", ui, new Vector3(0, -600, 0), Vector3.zero, false);
		// The order fixes the indices Button uses: 0 Title, 1 CharacterSelect, 2 Options, 3
		// Results.
		button.Tween = new UIPlayTween[] { title, select, options, results };

		GameObject battle = Obj("Battle", ui, 0, 0);
		GameObject attack = Obj("Attack", battle, -300, -180);
		GameObject skill = Obj("Skill", battle, 0, -180);
		skill.AddComponent<PositionTrans>().number = 180;
		foreach(GameObject go in new GameObject[] { attack, skill })
		{
			go.AddComponent<Collider>();
			go.AddComponent<UITexture>().mainTexture = new Texture(go.name.ToLower() + "_up");
			// Each battle button shows its "_up" texture at first and holds the "_up" then "_down"
			// pair for its animation.
			go.AddComponent<ButtonTextureAnimation>().mTexture = new Texture[] { new Texture(go.name.ToLower() + "_up"), new Texture(go.name.ToLower() + "_down") };
		}
		UILabel combo = Label("Combo", battle, 0, 100, "");
		// Screenshot leaves out widgets with alpha 0, so the combo label is not listed until its
		// alpha is raised.
		combo.alpha = 0;
		TweenPosition comboTween = combo.gameObject.AddComponent<TweenPosition>();
		comboTween.from = new Vector3(0, 100, 0);
		comboTween.to = new Vector3(0, 140, 0);
		comboTween.duration = 0.5f;
		comboTween.enabled = false;
		combo.gameObject.AddComponent<Cambo>();
		// The score text hangs from the scene root, outside the UI panels, and starts as "Lv.1".
		GameObject scoreText = Obj("Score", null, 0, 3);
		scoreText.AddComponent<TextMesh>().text = "Lv.1";
		Score score = scoreText.AddComponent<Score>();
		score.ScoreText = scoreText.GetComponent<TextMesh>();
		system.score = score;
		GameObject maxCombo = Obj("MaxCombo", null, 0, 2.5f);
		maxCombo.AddComponent<TextMesh>();
		maxCombo.AddComponent<MaxCombo>();
		ButtonP battleUI = battle.AddComponent<ButtonP>();
		battleUI.GameBattle = new GameObject[] { attack, skill, scoreText, maxCombo };

		// Title panel: its buttons answer only while it is at rest.
		GameObject touchToStart = Clickable("TouchToStart", title.gameObject, 0, 0, "Touch to start");
		TweenScale pulse = touchToStart.AddComponent<TweenScale>();
		pulse.to = new Vector3(1.2f, 1.2f, 1);
		touchToStart.AddComponent<PingPong>().scale = true;
		List<GameObject> titleButtons = new List<GameObject> { touchToStart };
		string[] titleNames = { "Character", "Option", "RemoveAd", "Login", "LeaderBoard", "Achievement", "MoreGames", "PrivacyPolicy", "CustomerSupport" };
		for(int i = 0; i < titleNames.Length; i++)
		{
			// The buttons run along y -200 from x -320 (Character) to x 320 (CustomerSupport, i =
			// 8). Because TouchToStart is first, titleNames[i] ends up at titleButtons[i + 1].
			titleButtons.Add(Clickable(titleNames[i], title.gameObject, -320 + 80 * i, -200, titleNames[i]));
		}
		title.gameObject.AddComponent<De_activeButton>().button = titleButtons.ToArray();

		// Character select: CharSelectText types 1-12.
		string[] selectNames = { "TotalScore", "Rounds", "Best", "BestCombo", "Condition1", "Target1", "Condition2", "Target2", "State", "Select", "Name", "Portrait" };
		CharSelectText[] texts = new CharSelectText[12];
		for(int i = 0; i < 12; i++)
		{
			// Select (9) and Portrait (11) are plain objects at x 0, at y -150 + 300 * (i / 11)
			// with integer division: -150 for Select and 150 for Portrait. The rest are labels in
			// columns x = -200 + 200 * (i / 4) and rows y = 120 - 40 * (i % 4), so TotalScore is
			// at (-200, 120) and Name (10) at (200, 40).
			GameObject go = i == 9 || i == 11 ? Obj(selectNames[i], select.gameObject, 0, -150 + 300 * (i / 11)) : Label(selectNames[i], select.gameObject, -200 + 200 * (i / 4), 120 - 40 * (i % 4), "").gameObject;
			texts[i] = go.AddComponent<CharSelectText>();
			texts[i].type = i + 1;
			texts[i].button = button;
		}
		texts[9].gameObject.AddComponent<Collider>();
		texts[9].gameObject.AddComponent<UITexture>().mainTexture = new Texture("select");
		texts[11].gameObject.AddComponent<UITexture>();
		texts[11].gameObject.AddComponent<Collider>();
		texts[11].gameObject.AddComponent<SelectCharButton>().Page = button;
		// Both portrait tables have eight entries, as do ChangeCharacter's tables and
		// Button.TotalChar.
		texts[11].AsR = new float[] { 1, 1, 1.2f, 1, 0.8f, 1, 1.5f, 1 };
		texts[11].charimg = Textures("portrait", 8);
		select.gameObject.AddComponent<CharSlectButton>();
		GameObject selectLeft = Clickable("Select_Left", select.gameObject, -300, 0, "<");
		GameObject selectRight = Clickable("Select_Right", select.gameObject, 300, 0, ">");

		// Options: labels (Option types 1-2) and toggles with their sprites (types 3-4).
		GameObject[] toggles = new GameObject[2];
		string[] toggleNames = { "BGM_B", "SFX_B" };
		for(int i = 0; i < 2; i++)
		{
			// The labels BGM_Label and SFX_Label sit at x -100 and y 50 and -50; their toggles
			// take the same rows at x 100.
			Label(toggleNames[i].Replace("_B", "_Label"), options.gameObject, -100, 50 - 100 * i, "").gameObject.AddComponent<Option>().type = i + 1;
			toggles[i] = Obj(toggleNames[i], options.gameObject, 100, 50 - 100 * i);
			toggles[i].AddComponent<Collider>();
			toggles[i].AddComponent<UISprite>();
			toggles[i].AddComponent<Option>().type = i + 3;
		}
		GameObject back = Clickable("Back", options.gameObject, 0, -150, "Back");

		// Results: Best, best combo, score, combo.
		UILabel[] resultLabels = Fill(4, i => Label(new string[] { "Best", "BestCombo", "Score", "Combo" }[i], results.gameObject, 100, 120 - 40 * i, ""));
		GameObject play = Clickable("Play", results.gameObject, -150, -150, "Play");
		// This shares the name "Character" with the title button. A click by that name reaches the
		// first active match whose collider is on, and "Results/Character" picks this one by path.
		GameObject resultsCharacter = Clickable("Character", results.gameObject, 0, -150, "Character");
		GameObject back2 = Clickable("Back2", results.gameObject, 150, -150, "Title");

		GameObject quit = Obj("Quit", null, 0, 0);
		Label("Question", quit, 0, 50, "Quit the game?");
		GameObject yes = Clickable("Yes", quit, -100, -50, "Yes");
		GameObject no = Clickable("No", quit, 100, -50, "No");
		quit.SetActive(false);

		// Button.button: index 0 Attack, 1 Skill, 7 RemoveAd.
		List<GameObject> buttons = new List<GameObject> { attack, skill };
		buttons.AddRange(titleButtons);
		buttons.Remove(titleButtons[3]);
		// After RemoveAd (titleButtons[3]) is moved, the list reads 0 Attack, 1 Skill, 2
		// TouchToStart, 3 Character, 4 Option, 5 Login, 6 LeaderBoard, 7 RemoveAd, 8 Achievement
		// and on up to 11 CustomerSupport. Then come 12 Select through 22 No, 23 entries in all.
		buttons.Insert(7, titleButtons[3]);
		buttons.AddRange(new GameObject[] { texts[9].gameObject, selectLeft, selectRight, toggles[0], toggles[1], back, play, resultsCharacter, back2, yes, no });
		button.button = buttons.ToArray();

		// The player: Character with the character table of ChangeCharacter.
		Character character = player.AddComponent<Character>();
		ChangeCharacter change = player.AddComponent<ChangeCharacter>();
		change.time = Fill(8, i => 0.05f);
		// AsR rises by 0.02 a character, from 0.2 for character 0 to 0.34 for character 7.
		change.AsR = Fill(8, i => 0.2f + 0.02f * i);
		// Character 0 reuses the player's own material; characters 1 to 7 get new ones named
		// Character1 to Character7.
		change.character = Fill(8, i => i == 0 ? player.renderer.material : Art("Character" + i));
		change.CharLength = Fill(8, i => 3);
		character.Directions = new int[5];
		character.Distance = 1;
		character.speed = 10;
		character.A_Button = attack;
		character.B_Buttton = skill;
		character.Cambo = combo;
		character.Tim = timer;
		character.GameSystem = system;
		character.Cam = follow;
		character.Mount = slide[0];
		character.Ground = slide[1];
		character.TestButton = button;
		character.Blue = blue;
		character.Red = red;
		character.GameOver = gameOver;

		GameObject fadeObject = Sprite("Fade", null, 0, 0, new Material("fade"));
		// The colour is fully transparent black, and the renderer starts disabled, so Screenshot
		// lists no position for it.
		fadeObject.renderer.material.color = new Color(0, 0, 0, 0);
		fadeObject.renderer.enabled = false;
		Fade fade = fadeObject.AddComponent<Fade>();
		fade.Duration = 0.5f;
		fade.Player = character;
		fade.gamePlayer = character;
		fade.System = system;
		fade.Pool = pool;
		fade.Cam = camera;
		fade.time = timer;
		fade.score = score;
		fade.MountM = slide[0];
		fade.GroundM = slide[1];
		fade.Mount = leapfrog[0];
		fade.Ground = leapfrog[1];
		battleUI.Player = character;
		battleUI.round = fade;

		// Round end: EndGame and UnlockChar on one object; entries title.type.target[.rounds].
		GameObject gameEnd = Obj("GameEnd", null, 0, 0);
		EndGame end = gameEnd.AddComponent<EndGame>();
		UnlockChar unlock = gameEnd.AddComponent<UnlockChar>();
		unlock.ach = google;
		// Each entry splits on dots: "Bear.3.10.2" gives title Bear, type 3, target 10 and rounds
		// 2, while "Bear.4.5" has no rounds part. Bear and Wolf each appear under two types.
		unlock.Unlock = new string[] { "Starter.1.0", "ach_total_200.1.200", "ach_level_20.2.20", "ach_steady.3.5.3", "ach_rounds_20.4.20", "ach_total_1000.1.1000",
			"Rabbit.1.50", "Fox.2.15", "Bear.3.10.2", "Bear.4.5", "Wolf.1.300", "Wolf.2.30", "Tiger.4.20", "Lion.3.20.3", "Dragon.1.1000" };
		end.ScoreRecall = score;
		end.Tim = timer;
		end.ach = google;
		end.achievement_1 = new string[] { "ach_first_round" };
		end.achievement_2 = new string[] { "ach_rounds_played" };
		end.Tween = results.gameObject;
		end.Player = character;
		// These entries use a comma between the id and its number, unlike the dotted Unlock
		// entries.
		end.SpecialAchievement = new string[] { "ach_level_10,10", "ach_level_30,30", "ach_level_exactly_7,7", "ach_total_100,100" };
		end.SpecialLength = new int[] { 0, 2, 3, 4 };
		end.BGM = Bgm;
		end.but = button;
		end.label = resultLabels;
		timer.end = end;
		// Timer and character share one EndGame; Timmer calls its Ending when the time left
		// reaches zero.
		character.end = end;
		foreach(CharSelectText text in texts)
		{
			// Every select text is given the same UnlockChar.
			text.uchar = unlock;
		}

		BackKey backKey = Obj("BackKey", null, 0, 0).AddComponent<BackKey>();
		backKey.Main = new GameObject[] { ui };
		backKey.Quit = quit;
		backKey.playing = character;

		button.Google = google;
		button.Player = character;
		button.FadeAni = fadeObject;
		button.Char = change;
		button.ButtonSound = buttonSound;
		button.BGM = Bgm;
		button.sound = soundCheck;
		button.TotalChar = 8;
	}

	/// <summary>
	/// NGUI's inventory example with TestNGUI, PoolMove and DebugTimeScale.
	/// </summary>
	public static void Inventory()
	{
		InvDatabase database = Obj("Database", null, 0, 0).AddComponent<InvDatabase>();
		string[] names = { "Sword", "Shield", "Armor", "Boots" };
		for(int i = 0; i < names.Length; i++)
		{
			InvBaseItem item = new InvBaseItem();
			item.id = i;
			item.name = names[i];
			item.slot = (InvBaseItem.Slot)(i + 1);
			item.attachment = Engine.Prefab(Sprite(names[i] + "Model", null, 0, 0, Art(names[i].ToLower())));
			database.items.Add(item);
		}

		GameObject hero = Sprite("Hero", null, 0, 0, Art("hero"));
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		string[] points = { "RightHand", "LeftHand", "Chest", "Feet" };
		for(int i = 0; i < points.Length; i++)
		{
			// The points take slots 1 to 4 like the items above, pairing Sword with RightHand at
			// (1, 0), Shield with LeftHand at (-1, 0), Armor with Chest at (0, -1) and Boots with
			// Feet at (0, -2).
			Obj(points[i], hero, i < 2 ? 1 - 2 * i : 0, i < 2 ? 0 : 1 - i).AddComponent<InvAttachmentPoint>().slot = (InvBaseItem.Slot)(i + 1);
		}
		// Ids 0 and 2 are Sword and Armor by the ids set above.
		hero.AddComponent<EquipItems>().itemIDs = new int[] { 0, 2 };

		Clickable("EquipRandomItem", null, 0, -150, "Equip random item").AddComponent<EquipRandomItem>().equipment = equipment;
		UIEquipmentSlot weaponSlot = Clickable("WeaponSlot", null, -150, 150, "").AddComponent<UIEquipmentSlot>();
		weaponSlot.equipment = equipment;
		weaponSlot.slot = InvBaseItem.Slot.Weapon;
		// The label comes from the same object Clickable built for the slot.
		weaponSlot.label = weaponSlot.GetComponent<UILabel>();
		UIStorageSlot storageSlot = Clickable("StorageSlot", null, 150, 150, "").AddComponent<UIStorageSlot>();
		storageSlot.storage = Obj("Backpack", null, 0, 0).AddComponent<UIItemStorage>();
		storageSlot.label = storageSlot.GetComponent<UILabel>();

		GameObject tweened = Label("Tweened", null, 0, 0, "NGUI").gameObject;
		TweenPosition tween = tweened.AddComponent<TweenPosition>();
		tween.to = new Vector3(0, 50, 0);
		tween.enabled = false;
		tweened.AddComponent<UIPlayTween>();
		Obj("TestNGUI", null, 0, 0).AddComponent<TestNGUI>().abc = tweened;
		Sprite("Mover", null, 10, 0, Art("mover")).AddComponent<PoolMove>();
		Obj("DebugTimeScale", null, 0, 0).AddComponent<DebugTimeScale>().sc = 1;
	}

	/// <summary>
	/// The SDK's example: MyCallback and MyApiHandler print through the console.
	/// </summary>
	public static void Sdk()
	{
		Obj("EvsarixGameObject", null, 0, 0).AddComponent<EvsarixGameObject>();
		ConsoleOutput output = new ConsoleOutput();
		Callback = new MyCallback(output);
		Evsarix.Evsarix.AddCallback(Callback);
		Evsarix.Evsarix.RegisterApiHandler(new MyApiHandler(output));
	}

	class ConsoleOutput : MyCallback.IColorizedOutput
	{
		public void print(string text, string color)
		{
			// The colour is printed in brackets ahead of the text: print("hi", "red") writes
			// "[red] hi".
			Console.WriteLine("[" + color + "] " + text);
		}
	}
}
