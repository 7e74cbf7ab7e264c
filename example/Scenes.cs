// Does Unity's part of loading a scene: builds the four scenes of the game in code, with blank
// placeholder textures named after the fields that hold them (GUILanguage[3], guiNumber[7]).
using UnityEngine;
using UnityStandIn;

public static class Scenes
{
	/// <summary>
	/// Registers one builder per scene name; a builder does nothing until it is called, and then
	/// only creates objects and fills the fields of the scripts it adds.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["logo"] = Logo;
		Engine.Scenes["Loading"] = LoadingScene;
		Engine.Scenes["mainmenuScens"] = MainMenu;
		Engine.Scenes["gameScens"] = Game;
	}

	/// <summary>
	/// Gives a placeholder texture of 120×60 unless sized otherwise; its name is the only thing
	/// that tells one blank texture from another.
	/// </summary>
	static Texture2D Tex(string name, int w = 120, int h = 60) { return new Texture2D(w, h) { name = name }; }
	/// <summary>
	/// Fills n slots named after the field and the index, e.g. Texs("guiNumber", 3) gives
	/// guiNumber[0], guiNumber[1] and guiNumber[2]; an n of 0 gives an empty array.
	/// </summary>
	static Texture2D[] Texs(string name, int n, int w = 120, int h = 60)
	{
		var all = new Texture2D[n];
		for (int i = 0; i < n; i++) all[i] = Tex(name + "[" + i + "]", w, h);
		return all;
	}
	static GUISkin Skin(string name) { return new GUISkin { name = name }; }
	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

	/// <summary>
	/// The position is set first and the parent after, and setting transform.parent keeps the world
	/// position, so x, y and z are world coordinates, not an offset from the parent.
	/// </summary>
	static GameObject Obj(string name, string tag, float x, float y, float z, Transform parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent;
		return g;
	}

	// An object drawn with a texture of its own name.
	static GameObject Shown(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var g = Obj(name, tag, x, y, z, parent);
		g.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		return g;
	}

	/// <summary>
	/// T is added last, so an Awake run by AddComponent already finds the Rigidbody and the w×h×1
	/// BoxCollider; returning T lets callers fill its fields.
	/// </summary>
	static T Body<T>(GameObject g, bool gravity, float w, float h) where T : Component
	{
		g.AddComponent<Rigidbody>().useGravity = gravity;
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return g.AddComponent<T>();
	}

	static GameObject Camera(float z)
	{
		// Camera.main looks for the MainCamera tag, so this object becomes the scene's main
		// camera.
		var g = Obj("Main Camera", "MainCamera", 0, 0, z);
		g.AddComponent<Camera>();
		return g;
	}

	static void Logo()
	{
		var l = new GameObject("logo").AddComponent<logo>();
		l.bg0 = Tex("logo.bg0", 480, 800);
		l.bg = Tex("logo.bg", 300, 200);
		l.conrents = Texs("logo.conrents", 4, 300, 40);
	}

	static void LoadingScene()
	{
		var l = new GameObject("Loading").AddComponent<Loading>();
		l.bg0 = Tex("Loading.bg0", 480, 800);
		l.bg = Tex("Loading.bg", 300, 200);
		l.conrents = Texs("Loading.conrents", 4, 300, 40);
	}

	// A fish with an animated model child and its speed-up effect.
	static GameObject FishPrefab<T>(string name, string tag) where T : Fish
	{
		var g = Obj(name, tag, 0, 0, 0);
		// Fish fall under gravity and get a 2×2 collider.
		var f = Body<T>(g, true, 2, 2);
		// The model is a child placed at the origin, where the root also stands, so its local
		// offset is zero; the Animation sits on this child, not on the root.
		var model = Shown(name + ".model", "Untagged", 0, 0, 0, g.transform);
		model.AddComponent<Animation>();
		f.iTextures = Texs("Fish.iTextures", 3);
		// Each call makes its own effect objects, so the menu fish and the two game fish never
		// share an effect prefab.
		f.speedupEffect = Engine.Prefab(Shown("speedupEffect"));
		f.injureExplosion = Engine.Prefab(Shown("injureExplosion"));
		f.itemExplosion = Engine.Prefab(Shown("itemExplosion"));
		return Engine.Prefab(g);
	}

	static void MainMenu()
	{
		// The camera at z -30 looks along +z, with the background 35 units in front of it at z 5.
		Camera(-30);
		var background = Shown("background", "Untagged", 0, 0, 5);
		background.AddComponent<MainMenuBackground>().backgrounFrame = Texs("backgrounFrame", 4);
		var m = Obj("MainMenu", "Untagged", 0, 0, 0);
		// The AudioSource is added before the script, so it already exists when the script wakes.
		m.AddComponent<AudioSource>();
		var s = m.AddComponent<MainMenuScript>();
		s.background = background;
		s.help = Shown("help", "Untagged", 0, 25, -1);
		s.top = Shown("top", "Untagged", 0, 25, -1);
		s.shop = Shown("shop", "Untagged", 0, 25, -1);
		s.fishPreab = FishPrefab<Fish>("menuFish", "Untagged");
		s.menuSkin = Skin("menuSkin"); s.menuSkin1 = Skin("menuSkin1"); s.menuSkin2 = Skin("menuSkin2"); s.menuSkin3 = Skin("menuSkin3");
		s.menuSkin4 = Skin("menuSkin4"); s.menuSkin5 = Skin("menuSkin5"); s.menuSkin6 = Skin("menuSkin6"); s.noBGSkin = Skin("noBGSkin");
		s.menuSkin6.button.normal.background = Tex("menuSkin6.background", 120, 120);
		s.musicBackground = Clip("menuMusic", 60);
		s.iButtonAudio = Clip("button", 0.2f);
		s.GUIContent = Texs("GUIContent", 10, 100, 65);
		// Seventeen 120×60 entries are made, then entries 1 and 2 are replaced by larger ones
		// (300×240 and 300×80) that keep the same names.
		s.GUILanguage = Texs("GUILanguage", 17);
		s.GUILanguage[1] = Tex("GUILanguage[1]", 300, 240);
		s.GUILanguage[2] = Tex("GUILanguage[2]", 300, 80);
		s.guiNumber = Texs("guiNumber", 10, 24, 32);
		s.guiGameIcons = Texs("guiGameIcons", 4);
		s.helpContent = new Texture2D[4];
		s.pop_bg = Tex("pop_bg", 440, 600);
		s.setbg = Tex("setbg", 440, 400);
		s.selectM = Tex("selectM");
		s.fishs = Texs("fishs", 4, 120, 120);
		s.buy = Tex("buy", 100, 50); s.buynull = Tex("buynull", 100, 50); s.bebuy = Tex("bebuy", 100, 50); s.use = Tex("use", 100, 50);
		s.loadingGUI = Texs("loadingGUI", 2, 100, 100);
		s.gameLevelNames = Texs("gameLevelNames", 10, 200, 40);
		s.gameLevelState = Texs("gameLevelState", 4, 300, 60);
		s.gameLevelBNames = Texs("gameLevelBNames", 10, 240, 80);
		s.selectBg = Tex("selectBg", 480, 800);
		s.levelPage = Tex("levelPage", 480, 800);
		s.levelFont = Tex("levelFont", 200, 160);
		s.modelFont = Texs("modelFont", 10, 200, 40);
		s.rank = Tex("rank");
		s.yes = Tex("yes"); s.late = Tex("late");
		s.shopTips = Texs("shopTips", 4, 300, 150);
		s.iloadings = Texs("iloadings", 4);
		s.iloadingbg = Tex("iloadingbg", 480, 800);
	}

	static void Game()
	{
		var cam = Camera(-30);
		// It is parented to the camera after being placed at world z 40, so with the camera at z
		// -30 its local offset is 70 and it moves with the camera.
		Shown("gameBackground", "Untagged", 0, 0, 40, cam.transform);
		Shown("huaban", "huaban", 0, 0, 20, cam.transform);
		new GameObject("IosCall").AddComponent<IosCall>();

		var c = Obj("GameControl", "GameControl", 0, 0, 0);
		c.AddComponent<AudioSource>();
		var g = c.AddComponent<GameControl>();
		g.musicBackground = Clip("gameMusic", 60);
		g.gameUI = Texs("gameUI", 3, 120, 160);
		g.springBoard2D0 = Texs("springBoard2D0", 5, 100, 30);
		g.springBoard2D1 = Texs("springBoard2D1", 5, 100, 30);
		g.springBoard2D2 = Texs("springBoard2D2", 5, 100, 30);
		g.springBoards = new GameObject[3];
		// Each board (springBoard0 to springBoard2) gets two 1×0.5×1 child colliders at y 0.25 and
		// y -0.25, splitting its height from -0.5 to 0.5 into an upper half tagged SBFront and a
		// lower half tagged SBBack.
		for (int i = 0; i < 3; i++)
		{
			var board = Shown("springBoard" + i);
			board.AddComponent<DirToCamera>();
			Obj("front", "SBFront", 0, 0.25f, 0, board.transform).AddComponent<BoxCollider>().size = new Vector3(1, 0.5f, 1);
			Obj("back", "SBBack", 0, -0.25f, 0, board.transform).AddComponent<BoxCollider>().size = new Vector3(1, 0.5f, 1);
			g.springBoards[i] = Engine.Prefab(board);
		}
		g.fishPreab = FishPrefab<Fish>("fish", "Fish");
		g.blackFishPreab = FishPrefab<BlackFish>("blackFish", "Untagged");
		var dragon = Shown("dragon");
		// Unlike the fish, the dragon ignores gravity; it has a 3×3 collider.
		var d = Body<Dragon>(dragon, false, 3, 3);
		d.fly = Texs("Dragon.fly", 4);
		d.appear = Texs("Dragon.appear", 4);
		g.dragonPreab = Engine.Prefab(dragon);

		g.itemPreabs = new GameObject[6];
		// Slot i holds the item whose iType is (ItemType)i, so itemPreabs can be indexed by the
		// enum value; the name uses the enum's ToString, which gives a plain number for a value
		// with no member.
		for (int i = 0; i < 6; i++)
		{
			var item = Shown("item." + (ItemType)i, "Item");
			item.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
			item.AddComponent<Item>().iType = (ItemType)i;
			g.itemPreabs[i] = Engine.Prefab(item);
		}

		// Slot 0 is qipao, 1 is shitou, and 2 to 4 are wall rows of one to three pieces.
		g.barrier = new GameObject[5];
		var qipao = Shown("qipao", "Qipao");
		Body<Qipao>(qipao, false, 3, 3);
		var sprite = qipao.AddComponent<Sprite2D>();
		// iActionLength and iActionLoop hold one entry per action (iActionNum is 2), and the
		// lengths 2 and 2 add up to the four entries of iActionFrames and iActionFrameTimes.
		sprite.iFrames = Texs("Sprite2D.iFrames", 4);
		sprite.iActionNum = 2;
		sprite.iActionLength = new[] { 2, 2 };
		sprite.iActionFrames = new[] { 0, 1, 2, 3 };
		sprite.iActionFrameTimes = new[] { 0.2f, 0.2f, 0.1f, 0.1f };
		sprite.iActionLoop = new[] { true, false };
		g.barrier[0] = Engine.Prefab(qipao);
		g.barrier[1] = Engine.Prefab(Shown("shitou", "Shitou"));
		Body<Barrier>(g.barrier[1], false, 3, 3);
		for (int n = 1; n <= 3; n++)
		{
			// Row n goes to barrier[n + 1]: n 1 gives barrier[2] and n 3 gives barrier[4].
			var walls = Obj("walls" + n, "Untagged", 0, 0, 0);
			// Pieces are centred in n equal cells across x -8 to 8: for n 2 they sit at -4 and 4,
			// for n 3 at about -5.33, 0 and 5.33; the row stands at the origin, so these are also
			// local offsets.
			for (int i = 0; i < n; i++)
				Body<Barrier>(Shown("wallPiece", "Barrier", -8 + 16f * (i + 0.5f) / n, 0, 0, walls.transform), false, 4, 1);
			g.barrier[n + 1] = Engine.Prefab(walls);
		}

		var wall = Obj("wall", "Untagged", 0, 0, 0);
		Shown("wallMesh", "Untagged", 0, 0, 0, wall.transform);
		g.wall = Engine.Prefab(wall);
		var safe = Shown("safe", "Safe");
		safe.AddComponent<BoxCollider>().size = new Vector3(24, 1, 1);
		g.safePreab = Engine.Prefab(safe);
		var yun = Shown("yun");
		var drift = yun.AddComponent<LRMove>();
		drift.iSpeed = 1; drift.dis = 3;
		g.yunPreab = Engine.Prefab(yun);
		g.gantanhaoPreab = Engine.Prefab(Shown("gantanhao"));
		g.caiDai = Engine.Prefab(Shown("caiDai"));
		g.barrierExplosion = Engine.Prefab(Shown("barrierExplosion"));
		g.barrierExplosion2 = Engine.Prefab(Shown("barrierExplosion2"));
		// This is a different object from the per-fish itemExplosion effect: it has a
		// ParticleRenderer on the root and its visible mesh on a child.
		var itemExplosion = Obj("itemExplosion", "Untagged", 0, 0, 0);
		itemExplosion.AddComponent<ParticleRenderer>();
		Shown("itemExplosion.mesh", "Untagged", 0, 0, 0, itemExplosion.transform);
		g.itemExplosion = Engine.Prefab(itemExplosion);
		g.iItemExplosionTextures = Texs("iItemExplosionTextures", 7);
		var nianyu = Shown("nianyu", "nianyu");
		Body<nianyu>(nianyu, true, 3, 3);
		g.nianyuPreab = Engine.Prefab(nianyu);
		g.fengLeftPreab = Engine.Prefab(Shown("fengLeft"));
		g.fengRightPreab = Engine.Prefab(Shown("fengRight"));
		var dayan = Shown("dayan");
		dayan.AddComponent<Dayan>();
		g.dayanPreab = Engine.Prefab(dayan);

		g.iAudio = new AudioClip[19];
		// Clip i is named after GameControl.AUDIOS value i, so iAudio can be indexed by that enum;
		// each clip lasts one second.
		for (int i = 0; i < 19; i++) g.iAudio[i] = Clip(((GameControl.AUDIOS)i).ToString(), 1);
		g.helpTeach = new Texture2D[5];
		g.helpBg = Tex("helpBg", 440, 640);
		g.helpBgSmall = Tex("helpBgSmall", 440, 400);
		g.modelhelp = Texs("modelhelp", 2, 400, 560);

		var ui = Obj("GameGUI", "GameGUI", 0, 0, 0).AddComponent<GameGUI>();
		// These skins are new objects; they share names with the menu's skins but are not the same
		// instances.
		ui.gameSkin = Skin("gameSkin"); ui.nullSkin = Skin("nullSkin"); ui.speedupGUISkin = Skin("speedupGUISkin");
		ui.menuSkin1 = Skin("menuSkin1"); ui.menuSkin2 = Skin("menuSkin2"); ui.menuSkin4 = Skin("menuSkin4"); ui.menuSkin5 = Skin("menuSkin5");
		ui.guiNumber = Texs("guiNumber", 10, 24, 32);
		// There are ten entries here, not seventeen as in the menu; entries 2 and 3 are then
		// replaced by 360×80 and 300×80.
		ui.GUILanguage = Texs("GUILanguage", 10);
		ui.GUILanguage[2] = Tex("GUILanguage[2]", 360, 80);
		ui.GUILanguage[3] = Tex("GUILanguage[3]", 300, 80);
		ui.pop_bg = Tex("pop_bg", 440, 600);
		ui.teachAnimation = Texs("teachAnimation", 4, 200, 200);
		ui.recoderAnimation = Texs("recoderAnimation", 4, 100, 60);
		ui.o2_bg = Tex("o2_bg", 40, 200); ui.o2 = Tex("o2", 40, 200);
		ui.selectM = Tex("selectM");
		ui.speedupGUI0 = Tex("speedupGUI0", 80, 80); ui.speedupGUI1 = Tex("speedupGUI1", 80, 80);
		ui.gouyu = Texs("gouyu", 4, 100, 100);
		ui.gouyuH = Texs("gouyuH", 4, 40, 40);
		ui.money = Tex("money", 60, 60);
		ui.setbg = Tex("setbg", 440, 400);
		ui.gongxi = Tex("gongxi"); ui.mi = Tex("mi");
		ui.jilu = Tex("jilu", 80, 30); ui.muqian = Tex("muqian", 80, 30);
		ui.jiluNum = Texs("jiluNum", 10, 20, 30);
		ui.moneyNums0 = Texs("moneyNums0", 10, 24, 32); ui.moneyNums1 = Texs("moneyNums1", 10, 24, 32);
		ui.tips = Texs("tips", 2, 300, 100);
		ui.openLevel = Tex("openLevel", 400, 300);
		ui.nextLevel = Tex("nextLevel"); ui.continueFont = Tex("continueFont");
		ui.xin = Tex("xin", 60, 60); ui.yes = Tex("yes"); ui.late = Tex("late");
		ui.getMoney = Tex("getMoney", 40, 40);
	}
}
