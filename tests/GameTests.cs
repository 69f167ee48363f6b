/*
 * Xunit scenarios for the game scene, each built on Play's typed commands. Every test starts from
 * the menu via StartGame, then pokes public fields of the Main_Flow and Obj_DropHandle components
 * or sends input, advances frames, and checks positions, scores, PlayerPrefs, live object names
 * and the console log. Waits are paired around a deadline, one just before and one just after, so
 * each test brackets a timing rather than hitting it exactly. The drags used here imply 64 pixels
 * per world unit, measured from the 400 pixel middle.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void PieceComesInUnderTheHolder()
	{
		StartGame();
		Assert.Equal(new Vector3(0, 5.5f, 0), drop.obj.transform.position);
		Assert.Equal(new Vector3(0, 8, 0), drop.box_holder.transform.position);
	}

	[Fact]
	public void DraggingMovesPieceAndHolderWithinFiveOfTheMiddle()
	{
		StartGame();
		// A 64 pixel drag right gives x = 1, while a drag to pixel 0 would give -6.25 but is held
		// at -5.
		Run("down 400 700", "move 464 700");
		Assert.Equal(1, drop.obj.transform.position.x);
		Assert.Equal(1, drop.box_holder.transform.position.x);
		Run("move 0 700");
		Assert.Equal(-5, drop.obj.transform.position.x);
		Assert.Equal(-5, drop.box_holder.transform.position.x);
		Run("up");
	}

	[Fact]
	public void ReleaseDropsThePieceAndTheNextComesASecondLater()
	{
		StartGame();
		Drop(464);
		GameObject dropped = drop.obj;
		// The pair of waits brackets the next piece's arrival between 0.9 and 2 seconds after
		// release, and the dropped piece has landed at x = 1 by then.
		Run("wait 0.9");
		Assert.False(drop.touch);
		Assert.NotEqual(5.5f, drop.obj.transform.position.y);
		Run("wait 1.1");
		Assert.True(drop.touch);
		Assert.Equal(new Vector3(1, -3, 0), dropped.transform.position);
		Assert.Equal(new Vector3(0, 5.5f, 0), drop.obj.transform.position);
	}

	[Fact]
	public void EmptyBarForcesTheRelease()
	{
		StartGame();
		// With no input, the forced release falls between 3.9 and 4.1 seconds after StartGame's
		// own wait.
		Run("wait 3.9");
		Assert.NotEqual("Dropped", drop.obj.name);
		Run("wait 0.2");
		Assert.Equal("Dropped", drop.obj.name);
	}

	[Fact]
	public void ThreeTouchingPiecesOfOneColourBreak()
	{
		// A single colour makes all three pieces match in the same column.
		StartGame(1);
		Drop(400);
		Drop(400);
		Drop(400);
		Until(() => flow.total_Points > 0);
		Assert.Equal(30, flow.total_Points);
		Assert.Empty(Named("Dropped"));
		Assert.Single(Named("RedBreakEffect(Clone)"));
		Assert.Single(Named("Score_30(Clone)"));
		Assert.Contains("MainFlow plays DestroyGlass", log.ToString());
	}

	[Fact]
	public void PiecesOfOtherColoursOrColumnsDoNotBreak()
	{
		StartGame(1);
		Drop(400);
		Drop(400);
		Drop(528);
		// Overwriting the first entry with the second makes the fourth piece a second colour even
		// though only the first entry can be picked; the third piece lands 128 pixels, two units,
		// to the side.
		drop.Drop_Objects[0] = drop.Drop_Objects[1];
		Drop(400);
		Run("wait 2");
		Assert.Equal(0, flow.total_Points);
		Assert.Equal(4, Named("Dropped").Length);
	}

	[Fact]
	public void ComboScoresThirtySixtyNinetyThenHundredTwentyAndResetsAfterComboTime()
	{
		StartGame();
		// The steps are 30, 60, 90, 120 and then 120 again, so the combo bonus stops growing after
		// the fourth break.
		int[] totals = { 30, 90, 180, 300, 420 };
		foreach (int total in totals)
		{
			flow.DestroySound(Vector3.zero);
			Assert.Equal(total, flow.total_Points);
		}
		Assert.Single(Named("Combo_x2(Clone)"));
		Assert.Single(Named("Combo_x3(Clone)"));
		Assert.Equal(2, Named("Combo_Great(Clone)").Length);
		Assert.Equal(4, Regex.Matches(log.ToString(), "Combo_Sound plays Combo").Count);
		// 1.9 seconds still counts as the same combo (+120 gives 540); after a further 2.1 seconds
		// it has reset (+30 gives 570).
		Run("wait 1.9");
		flow.DestroySound(Vector3.zero);
		Assert.Equal(540, flow.total_Points);
		Run("wait 2.1");
		flow.DestroySound(Vector3.zero);
		Assert.Equal(570, flow.total_Points);
	}

	[Fact]
	public void EffectsVanishOnTime()
	{
		StartGame();
		flow.DestroySound(Vector3.zero);
		// The two breaks leave Score_30, Score_60 and Combo_x2, which last between 1.95 and 2.05
		// seconds, while the break effect lasts between 0.95 and 1.05.
		flow.DestroySound(Vector3.zero);
		((ObjCollider)drop.obj.GetComponent(typeof(ObjCollider))).BreakEffect("green", Vector3.zero);
		Run("wait 0.95");
		Assert.Single(Named("GreenBreakEffect(Clone)"));
		Run("wait 0.1");
		Assert.Empty(Named("GreenBreakEffect(Clone)"));
		Run("wait 0.9");
		Assert.Equal(3, Named("Score_30(Clone)").Length + Named("Score_60(Clone)").Length + Named("Combo_x2(Clone)").Length);
		Run("wait 0.1");
		Assert.DoesNotContain(Player.Live(), o => o.name.StartsWith("Score_") || o.name.StartsWith("Combo_x"));
	}

	[Fact]
	public void PieceOffThePlatformCostsALife()
	{
		StartGame();
		// Pixel 800 is 6.25 units right of the middle, past the platform.
		Drop(800);
		Until(() => flow.life_Count == 9);
		Assert.Contains("Break_Sound plays Break", log.ToString());
		Assert.Empty(Named("Dropped"));
	}

	[Fact]
	public void PlatformTiltsNoFurtherThan45Degrees()
	{
		StartGame();
		Transform platform = GameObject.Find("Platform").transform;
		Quaternion tilt = Quaternion.identity;
		tilt.eulerAngles = new Vector3(0, 0, 60);
		platform.localRotation = tilt;
		Run("wait 0.1");
		// A 60 degree tilt is held at 45, and -60 is held at -45, which eulerAngles reports as
		// 315.
		Assert.Equal(45, platform.localRotation.eulerAngles.z, 3);
		tilt.eulerAngles = new Vector3(0, 0, -60);
		platform.localRotation = tilt;
		Run("wait 0.1");
		Assert.Equal(315, platform.localRotation.eulerAngles.z, 3);
	}

	[Fact]
	public void HitSoundPlaysOncePerPiece()
	{
		StartGame();
		Drop(400);
		Drop(400);
		Run("wait 2");
		Assert.Equal(2, Regex.Matches(log.ToString(), "Dropped plays HitSound").Count);
	}

	[Fact]
	public void HudShowsLifeScoreAndLevel()
	{
		StartGame();
		flow.total_Points = 120;
		Run("wait 0.1");
		Assert.True(Shows("Life", "Life: 10"));
		Assert.True(Shows("Score", "Score: 120"));
		Assert.True(Shows("LevelNum", "LEVEL: 1"));
	}

	[Fact]
	public void LevelUpPastThreeHundredRaisesDifficultyAndShowsLevelUp()
	{
		StartGame();
		// 301 is the first total past 300.
		flow.total_Points = 301;
		Run("wait 0.1");
		Assert.Equal(2, flow.Level_Num);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNum", 1));
		Assert.Equal(8, drop.rand_limit);
		Assert.Equal(0.3f, drop.bar_speed, 4);
		Until(() => Named("LevelUp(Clone)").Length == 1);
		Run("wait 0.9");
		Assert.Single(Named("LevelUp(Clone)"));
		Run("wait 0.2");
		Assert.Empty(Named("LevelUp(Clone)"));
	}

	[Fact]
	public void LevelsComeEveryFiveHundredFromThreeHundredAndDifficultyStopsAtItsCaps()
	{
		StartGame();
		// 800 is not past the next step, so the level stays 2; 5000 is past 4800 (300 plus nine
		// steps of 500) but not 5300, giving level 11, with rand_limit and bar_speed at their caps
		// of 16 and 0.9.
		flow.total_Points = 800;
		Run("wait 0.1");
		Assert.Equal(2, flow.Level_Num);
		flow.total_Points = 5000;
		Run("wait 0.5");
		Assert.Equal(11, flow.Level_Num);
		Assert.Equal(16, drop.rand_limit);
		Assert.Equal(0.9f, drop.bar_speed, 4);
		Assert.Equal(5000, PlayerPrefs.GetInt("HighScore", 0));
	}

	[Fact]
	public void PauseByButtonOrEscapeHoldsTheGame()
	{
		StartGame();
		Press("Pause_Button");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ad service: ShowVideoAdsLevelComplete", log.ToString());
		// With timeScale 0, a second of waiting leaves the bar near 0.8 and the drag area hidden.
		Run("wait 1");
		Assert.Null(GameObject.Find("TouchArea"));
		Assert.Equal(1 - 0.2f, drop.barDisplay, 1);
		Press("Play");
		Assert.Equal(1, Time.timeScale);
		Run("key Escape");
		Assert.Equal(0, Time.timeScale);
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PausePopupTogglesSoundAndMusic()
	{
		StartGame();
		Run("key Escape", "wait 0.1");
		Press("Sound_On");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundFx", 1));
		Press("Music_On");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicFx", 1));
		// The log ends with the music stopping, and turning sound back on plays the button click.
		Assert.EndsWith("BgSound stops Bg_Music\n", log.ToString());
		Press("Sound_Off");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundFx", 1));
		Assert.EndsWith("GameGUI plays Button\n", log.ToString());
	}

	[Fact]
	public void PausePopupRetriesAndGoesHome()
	{
		StartGame();
		flow.total_Points = 50;
		Run("key Escape", "wait 0.1");
		Press("Retry");
		Assert.Equal(1, Time.timeScale);
		// The wait gives the restarted scene a frame to draw its score.
		Run("wait 0.1");
		Assert.True(Shows("Score", "Score: 0"));
		Run("key Escape", "wait 0.1");
		Press("Home");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverAtNoLivesShowsScoreAndSavedHighScore()
	{
		StartGame();
		flow.total_Points = 40;
		// One life and an off-platform drop end the game.
		flow.life_Count = 1;
		Drop(800);
		Until(() => !flow.game_Play);
		Assert.Contains("GameOver_Sound plays GameOver", log.ToString());
		Run("wait 0.3");
		Assert.Contains("ad service: ShowAdsGameOver", log.ToString());
		Assert.True(Shows("Score_Text", "Score: 40"));
		Assert.True(Shows("HighScore_Text", "HighScore: 40"));
		Assert.Null(GameObject.Find("TouchArea"));
		Press("Retry");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Run("wait 0.1");
		((Main_Flow)GameObject.Find("MainFlow").GetComponent(typeof(Main_Flow))).life_Count = 0;
		Run("wait 0.1");
		Press("Home");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void BackgroundIsPickedAtRandom()
	{
		// Twenty fresh loads of the scene must all use one of three textures, and they must not
		// all use the same one.
		string[] picked = Enumerable.Range(0, 20).Select(i =>
		{
			Player.Load("GamePlay");
			Run("wait 0.02");
			return GameObject.Find("Background").renderer.material.mainTexture.name;
		}).ToArray();
		Assert.All(picked, name => Assert.Matches("^Bg_[123]$", name));
		Assert.True(picked.Distinct().Count() > 1);
	}
}
