/*
 * Runs one play session. It holds lives, score, level and a combo counter, and Update drives
 * pause, game-over and level-up changes. DestroySound is the scoring entry point: each call
 * restarts the combo timer, bumps Combo_, awards points and spawns effects, and Update clears
 * Combo_ once Combo_Time passes with no further call. It shares pause_bool with Game_GUI and keeps
 * touch_enable active only while the game is unpaused and in play. Each level-up raises the next
 * threshold by 500 and steps up Drop_handle's rand_limit and bar_speed until they reach their
 * caps.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Main_Flow : MonoBehaviour
{
	
	public int total_Points = 0;
	public int life_Count = 0;
	public bool game_Play;
	public Game_GUI game_Ui;
	public GameObject touch_enable;
	public GameObject Main_Ui;
	public float Combo_Time;
	private float timer;
	public int Combo_;
	public GameObject[] Combo_Tex;
	public GameObject LevelUp_Tex;
	public bool combo_x2;
	public bool combo_x3;
	public bool combo_Great;
	public int Level_Num = 1;
	public int Level_limit = 300;
	public GameObject BgSound;
	public GameObject Combo_Sound;
	public GameObject GameOver_Sound;
	public Obj_DropHandle Drop_handle;
	public GameObject[] score_e;
	
	public void Start() {
		// This AudioSource is the one DestroySound plays its clip through.
		gameObject.AddComponent(typeof(AudioSource));
		game_Play = true;
		life_Count = 10;
		total_Points = 0;
		if (PlayerPrefs.GetInt("MusicFx", 1) == 1) BgSound.audio.Play();
	}
	
	public void Update() {
		if (UnityEngine.Input.GetKeyUp(KeyCode.Escape)) {
			if (!game_Ui.pause_bool) {
				ShowVideoAds();
				Time.timeScale = 0;
				game_Ui.pause_bool = true;
			}
			else
			{
				Time.timeScale = 1;
				game_Ui.pause_bool = false;
			}
		}
		if (!game_Ui.pause_bool && !touch_enable.active) touch_enable.active = true;
		else if (game_Ui.pause_bool && touch_enable.active) touch_enable.active = false;
		// Clearing game_Play inside this branch makes the game-over sound and ad fire only once.
		if (life_Count <= 0 && game_Play) {
			game_Play = false;
			GameOver_Sound.audio.Play();
			StartCoroutine(ShowAdsGameOver());
		}
		if (!game_Play && touch_enable.active) touch_enable.active = false;
		// For example, with a limit of 300, a score of 330 moves the game to level 2 and the limit
		// to 800. Only one level is gained per frame, even after a large jump in score.
		if (total_Points > Level_limit) {
			Level_Num++;
			if (Level_Num > PlayerPrefs.GetInt("LevelNum", 1)) PlayerPrefs.SetInt("LevelNum", Level_Num);
			Level_limit += 500;
			// rand_limit grows by 4 while it is below 16, and bar_speed by 0.1 while it is below
			// 0.9.
			if (Drop_handle.rand_limit < 16) Drop_handle.rand_limit = Drop_handle.rand_limit + 4;
			if (Drop_handle.bar_speed < 0.9f) Drop_handle.bar_speed = Drop_handle.bar_speed + 0.1f;
			StartCoroutine(LevelUp());
		}
		if (total_Points > PlayerPrefs.GetInt("HighScore", 0)) PlayerPrefs.SetInt("HighScore", total_Points);
		if (timer > 0)
		{
			timer -= Time.deltaTime;
			// Returning early keeps Combo_ alive while the combo window is still open.
			return;
		}
		if (Combo_ > 0) Combo_ = 0;
	}
	
	public void DestroySound(Vector2 pos) {
		// Each hit reopens the combo window. Hits within Combo_Time of each other score 30, 60,
		// 90, then 120 for every later hit, so three quick hits earn 180 points. score_e needs at
		// least four entries and Combo_Tex at least three.
		timer = Combo_Time;
		if (PlayerPrefs.GetInt("SoundFx", 1) == 1) {
			// The clip is loaded from Resources on every call.
			audio.clip = (AudioClip)Resources.Load("Sounds/DestroyGlass");
			audio.Play();
		}
		Combo_++;
		if (Combo_ == 2) {
			Instantiate(score_e[1], pos, Quaternion.identity);
			total_Points += 60;
			ShowCombo(0);
		}
		else if (Combo_ == 3) {
			Instantiate(score_e[2], pos, Quaternion.identity);
			total_Points += 90;
			ShowCombo(1);
		}
		else if (Combo_ == 4)
		{
			Instantiate(score_e[3], pos, Quaternion.identity);
			total_Points += 120;
			ShowCombo(2);
		}
		else if (Combo_ > 4)
		{
			Instantiate(score_e[3], pos, Quaternion.identity);
			total_Points += 120;
			ShowCombo(2);
		}
		else
		{
			Instantiate(score_e[0], pos, Quaternion.identity);
			total_Points += 30;
		}
	}
	
	public void ShowCombo(int i) {
		if (PlayerPrefs.GetInt("SoundFx", 1) == 1) Combo_Sound.audio.Play();
		Instantiate(Combo_Tex[i]);
	}
	
	public IEnumerator LevelUp() {
		// WaitForSeconds uses scaled time, so pausing holds back the level-up banner.
		yield return new WaitForSeconds(1.5f);
		Instantiate(LevelUp_Tex);
	}
	
	public IEnumerator ShowAdsGameOver() {
		Debug.Log("ShowAdsGameOver");
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) {
			// The ads object gets the message only after a 0.2-second delay, and only if it
			// exists.
			yield return new WaitForSeconds(0.2f);
			adsscript.SendMessage("ShowAdsGameOver");
		}
	}
	
	public void ShowVideoAds() {
		GameObject adsscript = GameObject.FindGameObjectWithTag("admob");
		if (adsscript != null) adsscript.SendMessage("ShowVideoAdsLevelComplete");
	}
}
