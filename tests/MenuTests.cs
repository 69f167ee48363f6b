/*
 * Xunit scenarios for the menu scene. Each test presses a menu button, found through the last
 * frame's GUI draw list, and checks the resulting scene, object, PlayerPrefs value or console log
 * line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ButtonsSlideInFromTheRight()
	{
		Player.Load("Main");
		Run("wait 0.5");
		// Half a second after loading, the button is at x 670, and by one second it has settled at
		// 420.
		Assert.Equal(670, GUI.drawn.Single(e => e.name == "PlayButton").rect.x, 0);
		Run("wait 0.5");
		Assert.Equal(420, GUI.drawn.Single(e => e.name == "PlayButton").rect.x, 0);
	}

	[Fact]
	public void PlayLoadsGamePlay()
	{
		Press("PlayButton");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("MainFlow"));
	}

	[Fact]
	public void RateOpensTheStoreAddress()
	{
		Press("Rate_B");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
	}

	[Fact]
	public void HighScoreShowsTheLeaderBoard()
	{
		Assert.Null(GameObject.Find("LeaderBoard"));
		Press("HighScore_B");
		Assert.NotNull(GameObject.Find("LeaderBoard"));
	}

	[Fact]
	public void MoreAsksTheAdService()
	{
		Press("More_B");
		Assert.Contains("ad service: Show_More_Apps", log.ToString());
	}

	[Fact]
	public void MusicButtonTogglesMusicFxAndTheMusic()
	{
		Press("MusicOn");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicFx", 1));
		Assert.EndsWith("BgSound stops Bg_Music\n", log.ToString());
		// The wait lets the menu redraw, so the MusicOff button is in the draw list that Press
		// searches.
		Run("wait 0.1");
		Press("MusicOff");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicFx", 1));
		Assert.EndsWith("BgSound plays Bg_Music\n", log.ToString());
	}

	[Fact]
	public void AdObjectIsMadeOnce()
	{
		Player.Load("GamePlay");
		Player.Load("Main");
		Run("wait 0.1");
		// Loading the menu a second time does not add a second admob-tagged object.
		Assert.Single(Player.Live(), o => o.tag == "admob");
	}
}
