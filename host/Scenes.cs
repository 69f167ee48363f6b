// The scenes Main and GamePlay as Unity's scene files would hold them: src/'s scripts on their objects with their
// inspector values, and the resources that src/ loads. Art is blank placeholder textures; sounds are named clips.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Player.scenes["Main"] = MainScene;
		Player.scenes["GamePlay"] = GamePlayScene;
		// Each break effect is built outside the scene, so it gets no Awake, Start or Update until
		// a copy is instantiated. Resources.Load reaches it by "Effect/" plus the capitalised
		// colour, for example "Effect/RedBreakEffect".
		foreach (string colour in new[] { "Red", "Blue", "Green", "Yellow", "Magenta" })
		{
			GameObject effect = Shown(Player.Prefab(colour + "BreakEffect"), 0, 0, -1, Art(colour + "BreakEffect"));
			Add<EffectDestroy>(effect);
			Player.resources["Effect/" + colour + "BreakEffect"] = effect;
		}
		Player.resources["Sounds/HitSound"] = new AudioClip { name = "HitSound" };
		Player.resources["Sounds/DestroyGlass"] = new AudioClip { name = "DestroyGlass" };
	}

	static void MainScene()
	{
		MakeCamera();
		GameObject bgSound = Sound("BgSound", "Bg_Music");
		Add<Bg_Sound>(bgSound);
		// LeaderBoard is in the scene but inactive, so Player.Live leaves it out: Find and the
		// screen listing skip it until SetActive(true) is called on it.
		GameObject leaderBoard = Shown(new GameObject("LeaderBoard"), 0, 0, -1, Art("LeaderBoard", 628, 426));
		leaderBoard.SetActive(false);
		GameObject ads = Player.Prefab("Ads");
		ads.tag = "admob";
		Add<Ads>(ads);
		// Add sends Awake as soon as a component joins an in-scene object, so the fields set below
		// are still empty during Awake and are seen only from Start on.
		Main_GUI menu = Add<Main_GUI>(new GameObject("Main_GUI"));
		menu.gui = Skin("PlayButton", "Rate_B", "HighScore_B", "More_B", "MusicOn", "MusicOff", "HighScore");
		menu.main_bg = Art("Main_Bg", 800, 1280);
		menu.alltextures = new[] { Art("HighScore_B", 183, 83) };
		menu.btn_Sound = new AudioClip { name = "Button" };
		menu.BgSound = bgSound;
		menu.leader_board = leaderBoard;
		menu.adscontent = ads;
	}

	static void GamePlayScene()
	{
		MakeCamera();
		// The background sits at z 10, behind everything else. randRange is taken from bg's
		// length, which is 3 here.
		Random_Bg background = Add<Random_Bg>(Shown(new GameObject("Background"), 0, 0, 10, null));
		background.bg = new[] { Art("Bg_1", 800, 1280), Art("Bg_2", 800, 1280), Art("Bg_3", 800, 1280) };
		background.randRange = background.bg.Length;
		GameObject bgSound = Sound("BgSound", "Bg_Music"), comboSound = Sound("Combo_Sound", "Combo"), gameOverSound = Sound("GameOver_Sound", "GameOver");
		Sound("Break_Sound", "Break");
		// The platform's box is 8 by 1 around y -4, so its top is at -3.5. A falling 1-unit box
		// that meets it is set to rest at -3.5 + 0.5 = -3.
		GameObject platform = Shown(new GameObject("Platform"), 0, -4, 0, Art("Platform", 512, 64));
		Add<BoxCollider>(platform).size = new Vector3(8, 1, 1);
		Add<Limits>(platform);
		// The camera shows y from -10 to 10, so the holder and the pieces at y 12.5 start above
		// the top edge.
		GameObject holder = Shown(new GameObject("BoxHolder"), 0, 12.5f, 0, Art("Holder_Closed"));
		// The field below the HUD, in front of the pieces, takes the touches.
		GameObject touchArea = Place(new GameObject("TouchArea"), 0, -1.5f, -5);
		// On an 800 by 1280 screen the view is 12.5 units wide, so this box spans its full width
		// and covers y -10 to 7, leaving the top 3 units free. At z -5 it is nearer than the
		// pieces at z 0, so Input picks it first. Because it is a trigger, falling bodies never
		// rest on it.
		BoxCollider area = Add<BoxCollider>(touchArea);
		area.isTrigger = true;
		area.size = new Vector3(12.5f, 17, 1);
		Obj_DropHandle drop = Add<Obj_DropHandle>(touchArea);
		string[] colours = { "red", "blue", "green", "yellow", "magenta" };
		// The colours repeat by index mod 5, so the 16 pieces are 4 red and 3 of each other
		// colour.
		drop.Drop_Objects = Enumerable.Range(0, 16).Select(i => Piece(colours[i % 5])).ToArray();
		drop.box_holder = holder;
		drop.holder_tex = new[] { Art("Holder_Closed"), Art("Holder_Open") };
		drop.rand_limit = 4;
		drop.bar_speed = 0.2f;
		drop.progressBarEmpty = Art("Bar_Empty", 400, 40);
		drop.progressBarFull = Art("Bar_Full", 400, 40);
		Main_Flow flow = Add<Main_Flow>(new GameObject("MainFlow"));
		flow.Combo_Time = 2;
		flow.Combo_Tex = new[] { "Combo_x2", "Combo_x3", "Combo_Great" }.Select(name => Effect<ComboEffect>(name)).ToArray();
		flow.LevelUp_Tex = Effect<TimedObjectDestructor>("LevelUp");
		flow.score_e = new[] { "30", "60", "90", "120" }.Select(points => Effect<score_Effect>("Score_" + points)).ToArray();
		flow.BgSound = bgSound;
		flow.Combo_Sound = comboSound;
		flow.GameOver_Sound = gameOverSound;
		flow.Drop_handle = drop;
		flow.touch_enable = touchArea;
		Game_GUI hud = Add<Game_GUI>(new GameObject("GameGUI"));
		// GetStyle finds these styles by name; a name missing from this list gives null.
		hud.gui = Skin("Life", "Score", "LevelNum", "Pause_Button", "Sound_On", "Sound_Off", "Music_On", "Music_Off", "Home", "Retry", "Play", "GameOver_Text", "HighScore_Text", "Score_Text");
		hud.popUp_bg = Art("PopUp_Bg", 628, 416);
		hud.Pause_bg = Art("Pause_Bg", 624, 474);
		hud.main_flow = flow;
		hud.butn_Sound = new AudioClip { name = "Button" };
		// The flow and the HUD hold references to each other, so this link can only be set once
		// both exist.
		flow.game_Ui = hud;
	}

	/// <summary>
	/// Pieces are prefabs with lowercase colour tags and trigger boxes. Copies made by Instantiate
	/// join the scene and receive Awake at that point.
	/// </summary>
	static GameObject Piece(string colour)
	{
		GameObject piece = Shown(Player.Prefab("Piece_" + colour), 0, 12.5f, 0, Art("Piece_" + colour));
		piece.tag = colour;
		Add<BoxCollider>(piece).isTrigger = true;
		Add<ObjCollider>(piece);
		return piece;
	}

	static GameObject Effect<T>(string name) where T : Component
	{
		GameObject effect = Shown(Player.Prefab(name), 0, 2, -1, Art(name));
		Add<T>(effect);
		return effect;
	}

	/// <summary>
	/// Camera.main looks up the MainCamera tag, and z -10 keeps the camera in front of every object
	/// built here.
	/// </summary>
	static void MakeCamera()
	{
		GameObject camera = Place(new GameObject("Main Camera"), 0, 0, -10);
		camera.tag = "MainCamera";
		Add<Camera>(camera);
		Add<screenissues>(camera);
	}

	static GameObject Place(GameObject target, float x, float y, float z)
	{
		target.transform.position = new Vector3(x, y, z);
		return target;
	}

	/// <summary>
	/// Each Renderer starts with its own Material, so setting the texture changes only this object.
	/// The Renderer is also what makes the object appear in the screen listing.
	/// </summary>
	static GameObject Shown(GameObject target, float x, float y, float z, Texture art)
	{
		Add<Renderer>(Place(target, x, y, z)).material.mainTexture = art;
		return target;
	}

	static GameObject Sound(string name, string clip)
	{
		GameObject sound = new GameObject(name);
		Add<AudioSource>(sound).clip = new AudioClip { name = clip };
		return sound;
	}

	static T Add<T>(GameObject target) where T : Component { return (T)target.AddComponent(typeof(T)); }

	static Texture Art(string name, int width = 64, int height = 64) { return new Texture { name = name, width = width, height = height }; }

	static GUISkin Skin(params string[] styles) { return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() }; }
}
