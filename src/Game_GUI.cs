/*
 * Draws the in-game IMGUI overlay on a fixed 800x1280 virtual canvas. It shows life, score and
 * level labels while main_flow reports play, a pause panel while pause_bool is set, and a
 * game-over panel otherwise. It reads Main_Flow's state each frame and shares pause_bool with it,
 * since Main_Flow's Escape handling flips the same flag. Sound and music settings persist in
 * PlayerPrefs under SoundFx and MusicFx, default to 1 (on), and drive the skin style names held in
 * sound_Tex and music_Tex. Pausing sets Time.timeScale to 0, and each button on the pause panel
 * sets it back to 1.
 */
using UnityEngine;

[System.Serializable]
public class Game_GUI : MonoBehaviour
{
	public GUISkin gui;
	public Texture main_bg;
	public string sound_Tex;
	public int Swidth;
	public int Sheight;
	public Texture popUp_bg;
	public Texture Pause_bg;
	public bool pause_bool;
	public Main_Flow main_flow;
	public AudioClip butn_Sound;
	public string music_Tex;
	
	public void Start() {
		// These assignments override any Inspector values, so every rect below is in 800x1280
		// units.
		Swidth = 800;
		Sheight = 1280;
		CachedAds();
		// The AudioSource is added at runtime, and the audio shortcut resolves to it, so the clip
		// can only be assigned after this call.
		gameObject.AddComponent(typeof(AudioSource));
		audio.clip = butn_Sound;
		if (PlayerPrefs.GetInt("SoundFx", 1) == 1) sound_Tex = "Sound_On";
		else sound_Tex = "Sound_Off";
		if (PlayerPrefs.GetInt("MusicFx", 1) == 1) music_Tex = "Music_On";
		else music_Tex = "Music_Off";
	}
	
	public void OnGUI() {
		AutoResize(Swidth, Sheight);
		if (pause_bool) PausePopUp();
		else
		{
			// When the game is neither paused nor playing, it is over, so the game-over panel is
			// drawn.
			if (main_flow.game_Play) {
				GUI.Label(new Rect(0, 0, 400, 100), "Life: " + main_flow.life_Count, gui.GetStyle("Life"));
				GUI.Label(new Rect(0, 100, 400, 100), "Score: " + main_flow.total_Points, gui.GetStyle("Score"));
				GUI.Label(new Rect(Swidth / 2 - 200, Sheight - 400, 400, 100), "LEVEL: " + main_flow.Level_Num, gui.GetStyle("LevelNum"));
			}
			else if (!pause_bool) PopUp();
		}
		// The pause button is drawn only during play, at x = 800 - 85 = 715 in the top-right
		// corner.
		if (main_flow.game_Play && GUI.Button(new Rect(Swidth - 85, 30, 79, 75), string.Empty, gui.GetStyle("Pause_Button"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			Time.timeScale = 0;
			pause_bool = true;
			ShowVideoAds();
		}
	}
	
	public void PausePopUp() {
		// The group is centred at (88, 403) for a 624x474 panel, and the button rects inside it
		// are relative to that corner.
		GUI.BeginGroup(new Rect(Swidth / 2 - 312, Sheight / 2 - 237, 624, 474));
		GUI.DrawTexture(new Rect(0, 0, 624, 474), Pause_bg);
		// The style name in sound_Tex makes the button show the current on/off state.
		if (GUI.Button(new Rect(199, 150, 226, 74), string.Empty, gui.GetStyle(sound_Tex))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) {
				PlayerPrefs.SetInt("SoundFx", 0);
				sound_Tex = "Sound_Off";
			} else {
				PlayerPrefs.SetInt("SoundFx", 1);
				// The click plays only after sound is switched on, so turning it off makes no
				// click.
				audio.Play();
				sound_Tex = "Sound_On";
			}
		}
		if (GUI.Button(new Rect(199, 250, 226, 74), string.Empty, gui.GetStyle(music_Tex))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			if (PlayerPrefs.GetInt("MusicFx", 1) == 1) {
				PlayerPrefs.SetInt("MusicFx", 0);
				// This stops the AudioSource on Main_Flow's BgSound object directly.
				main_flow.BgSound.audio.Stop();
				music_Tex = "Music_Off";
			} else {
				PlayerPrefs.SetInt("MusicFx", 1);
				main_flow.BgSound.audio.Play();
				music_Tex = "Music_On";
			}
		}
		if (GUI.Button(new Rect(132, 354, 91, 90), string.Empty, gui.GetStyle("Home"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			// Time.timeScale is global and is not reset by a scene load, so it must be restored
			// before loading, or the next scene starts frozen.
			Time.timeScale = 1;
			Application.LoadLevel("Main");
		}
		if (GUI.Button(new Rect(267, 354, 91, 90), string.Empty, gui.GetStyle("Retry"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevelName);
		}
		if (GUI.Button(new Rect(403, 354, 91, 90), string.Empty, gui.GetStyle("Play"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			Time.timeScale = 1;
			// Resume only clears the flag and timeScale, and Main_Flow's Update re-enables
			// touch_enable on the next frame.
			pause_bool = false;
		}
		GUI.EndGroup();
	}
	
	public void PopUp() {
		GUI.DrawTexture(new Rect(Swidth / 2 - 314, Sheight / 2 - 208, 628, 416), popUp_bg);
		// This label is placed outside the group, at y = 640 - 416 + 100 = 324, which is above the
		// panel's top edge at 432.
		GUI.Label(new Rect(Swidth / 2 - 270, Sheight / 2 - 416 + 100, 541, 99), string.Empty, gui.GetStyle("GameOver_Text"));
		GUI.BeginGroup(new Rect(Swidth / 2 - 314, Sheight / 2 - 208, 628, 416));
		if (GUI.Button(new Rect(354, 281, 91, 90), string.Empty, gui.GetStyle("Retry"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			Application.LoadLevel(Application.loadedLevelName);
		}
		if (GUI.Button(new Rect(183, 281, 91, 90), string.Empty, gui.GetStyle("Home"))) {
			if (PlayerPrefs.GetInt("SoundFx", 1) == 1) audio.Play();
			Application.LoadLevel("Main");
		}
		// The stored high score is the one Main_Flow raises each frame whenever total_Points
		// exceeds it.
		GUI.Label(new Rect(0, 178, 628, 60), "HighScore: " + PlayerPrefs.GetInt("HighScore", 0), gui.GetStyle("HighScore_Text"));
		GUI.Label(new Rect(0, 128, 628, 40), "Score: " + main_flow.total_Points, gui.GetStyle("Score_Text"));
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Scales all IMGUI drawing from the virtual size to the real screen. For example, an 800x1280
	/// layout on a 1080x1920 screen gets factors of 1.35 and 1.5, so the axes stretch unevenly when
	/// the aspect ratios differ.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight) {
		Vector2 resizeRatio = new Vector2(Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
	
	public void ShowVideoAds() {
		// If no object carries the tag, no ad is requested and nothing else happens.
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) adsscript.SendMessage("ShowVideoAdsLevelComplete");
	}
	
	public void CachedAds() {
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) adsscript.SendMessage("CacheInterstitialNew");
	}
}
