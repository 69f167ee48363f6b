/*
 * Draws the main menu on the same 800x1280 virtual canvas and handles its buttons for play,
 * rating, leaderboard, more apps and music. On Start it creates the ads object from adscontent
 * only when no object already carries the tag, then caches an ad and shows one. The effect field
 * starts at 500, and Update lowers it by 500 per second; OnGUI adds it to the button positions and
 * subtracts it from the title's, so they slide into place over about one second. Quit only hides
 * the buttons, and the background keeps drawing.
 */
using UnityEngine;

[System.Serializable]
public class Main_GUI : MonoBehaviour
{
	public GUISkin gui;
	public Texture main_bg;
	public string sound_Tex;
	public int Swidth;
	public int Sheight;
	public GameObject BgSound;
	public GameObject game_Ui;
	public GameObject touch_enable;
	public GameObject leader_board;
	public Main_Flow mainflow;
	private float button_bubble;
	public float bubble_max;
	public float bubble_min;
	public float animatin_speed;
	private bool increment;
	private bool decrement;
	public bool quit_bool;
	public Texture[] alltextures;
	public AudioClip btn_Sound;
	public GameObject adscontent;
	public float effect = 500;
	
	public void Start() {
		// The tag check keeps repeated menu loads from creating a second ads object while one is
		// present.
		if (GameObject.FindGameObjectWithTag("admob") == null)  Instantiate(adscontent);
		CachedAds();
		ShowMainMenuAds();
		Swidth = 800;
		Sheight = 1280;
		// The component must exist before the audio shortcut can take the clip.
		gameObject.AddComponent(typeof(AudioSource));
		audio.clip = btn_Sound;
		increment = true;
		// Here sound_Tex tracks the music setting and holds this skin's MusicOn and MusicOff style
		// names.
		if (PlayerPrefs.GetInt("MusicFx", 1) == 1) {
			sound_Tex = "MusicOn";
			BgSound.audio.Play();
		}
		else sound_Tex = "MusicOff";
	}
	
	public void Update() {
		// These bounds make button_bubble swing back and forth between bubble_min and bubble_max.
		// Going by the code, increment lowers the value and decrement raises it.
		if (button_bubble > bubble_max)
		{
			decrement = false;
			increment = true;
		}
		if (button_bubble < bubble_min)
		{
			decrement = true;
			increment = false;
		}
		if (increment) button_bubble -= Time.deltaTime * animatin_speed;
		if (decrement) button_bubble += Time.deltaTime * animatin_speed;
		// The countdown can overshoot below zero by one step. For example, at 60 fps the step is
		// about 8.3, so 3 becomes about -5.3, and the menu settles a few units past its resting
		// position.
		if (effect > 0)
			effect -= Time.deltaTime * 500;
	}

	public void OnGUI() {
		// Unity draws lower GUI.depth on top, so this menu draws behind any OnGUI script that sets
		// a depth below 1.
		GUI.depth = 1;
		AutoResize(Swidth, Sheight);
		GUI.DrawTexture(new Rect(0, 0, Swidth + 20, Sheight), main_bg);
		if (!quit_bool) MainMenu();
	}

	public void Quit(bool quit)
	{
		quit_bool = quit;
	}
	public void MainMenu() {
		// The buttons sit at x = 420 + effect, so they start 500 units to the right and slide
		// left.
		if (GUI.Button(new Rect((Swidth / 2) + 20 + effect, Sheight / 2 - 70, 183, 83), string.Empty, gui.GetStyle("PlayButton"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			Application.LoadLevel("GamePlay");
		}
		if (GUI.Button(new Rect((Swidth / 2) + 20 + effect, Sheight / 2 + 199, 183, 83), string.Empty, gui.GetStyle("Rate_B"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		}
		// The button takes its size from alltextures[0], so that array must not be empty.
		if (GUI.Button(new Rect((Swidth / 2) + 20 + effect, Sheight / 2 + 70, alltextures[0].width, alltextures[0].height), string.Empty, gui.GetStyle("HighScore_B"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			leader_board.SetActive(true);
		}
		// The button rests at (497, 1059) and slides up from 500 units lower.
		if (GUI.Button(new Rect(Swidth - 20 - 283, Sheight - 20 - 101 - 100 + effect, 283, 101), string.Empty, gui.GetStyle("More_B"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			ShowMoreGames();
		}
		if (GUI.Button(new Rect(30, 30, 97, 106), string.Empty, gui.GetStyle(sound_Tex))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			if (PlayerPrefs.GetInt("MusicFx", 1) == 1) {
				PlayerPrefs.SetInt("MusicFx", 0);
				BgSound.audio.Stop();
				sound_Tex = "MusicOff";
			} else {
				PlayerPrefs.SetInt("MusicFx", 1);
				BgSound.audio.Play();
				sound_Tex = "MusicOn";
			}
		}
		// The title rests at y = 80 and drops in from 420 units above the screen.
		GUI.Label(new Rect(Swidth / 2 - 261, (80 - effect), 628, 426), string.Empty, gui.GetStyle("HighScore"));
	}
	/// <summary>
	/// Works the same way as Game_GUI.AutoResize, mapping the 800x1280 layout onto the real screen.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight) {
		Vector2 resizeRatio = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
	
	public void CachedAds() {
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) adsscript.SendMessage("CacheInterstitialNew");
	}
	
	public void ShowMainMenuAds() {
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) adsscript.SendMessage("ShowVideoAdsAchievement");
	}
	
	/// <summary>
	/// The request is sent by name to the tagged ads object, and nothing happens when that object
	/// is absent.
	/// </summary>
	public void ShowMoreGames() {
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) adsscript.SendMessage("Show_More_Apps");
	}
	
	public void ShowVideoAds() {
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) adsscript.SendMessage("ShowVideoAdsAchievement");
	}
}
