/*
 * Starts the menu scene with saved scores and checks the total score, the pages of map buttons,
 * which maps open, the popups, the settings, the credits and the object that carries the chosen
 * map into the game. Map buttons are told apart from the other buttons by a digit at the start of
 * their text.
 */
using System.IO;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static MenuManagerScript menu { get { return Play.Get<MenuManagerScript>("MenuManager"); } }

	static string[] MapButtons()
	{
		return Play.Shown("button").Where(t => char.IsDigit(t[0])).ToArray();
	}

	[Fact]
	public void TotalScoreSumsTheSavedScoresAndEachButtonShowsItsOwn()
	{
		Play.From(2, "0=30000", "1=25000");
		Play.Do("frames 1");
		Assert.Contains("TOTAL SCORE : 55000", Play.Shown("label"));
		// Skip(1) passes over the total score label. Map 3's label shows 0 because nothing is
		// saved for it.
		Assert.Equal(new[] { "30000", "25000", "0" }, Play.Shown("label").Skip(1).Take(3));
	}

	[Fact]
	public void ArrowsMoveThroughFourPagesOfEightMaps()
	{
		Play.From(2);
		Play.Do("frames 1");
		Assert.DoesNotContain("<", Play.Shown("button"));
		Play.Do("press >", "frames 2");
		// Each page shows eight buttons: page two holds 9 to 16, and page four holds 25 to 32 and
		// has no forward arrow.
		Assert.Equal(Enumerable.Range(9, 8).Select(n => n.ToString()), MapButtons());
		Play.Do("press >", "frames 2", "press >", "frames 2");
		Assert.Equal(Enumerable.Range(25, 8).Select(n => n.ToString()), MapButtons());
		Assert.DoesNotContain(">", Play.Shown("button"));
		Play.Do("press <", "frames 2");
		Assert.Equal("17", MapButtons()[0]);
	}

	[Fact]
	public void MapOneOpensTheGameOnceTheClickSoundEnds()
	{
		Play.From(2);
		// Button 1 stores map number 0. The scene changes only on the sixth frame, once the click
		// sound has ended.
		Play.Do("frames 1", "press 1", "frames 5");
		Assert.Equal(0, Play.Get<PlayerDataManagerScript>("PlayerDataManager").mapNumber);
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.Do("frames 1");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void ShortOfPointsTheMessageShowsForFiveSeconds()
	{
		Play.From(2, "0=30000");
		Play.Do("frames 1", "press 2", "frames 2");
		// Map 2 needs 50000, so 30000 is 20000 short. The message is still up 248 frames in and
		// gone by 253, since 250 frames of 0.02 s make five seconds.
		Assert.Contains("NEED 20000 MORE POINTS", Play.Shown("label"));
		Play.Do("frames 246");
		Assert.Contains("NEED 20000 MORE POINTS", Play.Shown("label"));
		Play.Do("frames 5");
		Assert.DoesNotContain("NEED 20000 MORE POINTS", Play.Shown("label"));
	}

	[Fact]
	public void WithoutTheMapPackThePopupOffersTheStore()
	{
		Play.From(2, "0=300000");
		Play.Do("frames 1", "press 7", "frames 2");
		Assert.Contains("BUY MAP PACK NOW!", Play.Shown("button"));
		Play.Do("press NOT NOW", "frames 2");
		Assert.DoesNotContain("BUY MAP PACK NOW!", Play.Shown("button"));
		// Pressing map 7 again brings the popup back, and its buy button loads the store.
		Play.Do("press 7", "frames 2", "press BUY MAP PACK NOW!", "frames 7");
		Assert.Equal("Store", Application.loadedLevelName);

		Play.From(2);
		Play.Do("frames 1", "press STORE", "frames 7");
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void TheChosenLanguageIsSavedAndChangesEveryLabel()
	{
		Play.From(2);
		Play.Do("frames 1", "press SETTINGS", "frames 2", "press DEUTSCH", "frames 2");
		Assert.Contains("ZURÜCK", Play.Shown("button"));
		// Engine.Start(2) reloads the menu with the same prefs file, so the saved language is read
		// back.
		Assert.Contains("Language=2", File.ReadAllLines(Play.prefs));
		Engine.Start(2);
		Play.Do("frames 1");
		Assert.Equal(new[] { "ENDE", "EINSTELLUNGEN", "KREDITE" }, Play.Shown("button").Skip(2).Take(3));
	}

	[Fact]
	public void CreditsGoBackAndQuitEndsTheGame()
	{
		Play.From(2);
		Play.Do("frames 1", "press CREDITS", "frames 2");
		Assert.Contains("MODELS : NORTHWIND STUDIO", Play.Shown("label"));
		Play.Do("press BACK", "frames 2", "press QUIT", "frames 1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayerDataCarriesTheChosenMapIntoTheGame()
	{
		Play.From(2, "0=50000");
		GameObject data = GameObject.Find("PlayerDataManager");
		Play.Do("frames 1", "press 2", "frames 7");
		Assert.Equal("Game", Application.loadedLevelName);
		// The same PlayerDataManager object survives the scene change, and a score saved
		// afterwards reaches its mapScores on the next frame.
		Assert.Same(data, GameObject.Find("PlayerDataManager"));
		Assert.Equal(1, Play.Get<GameManagerScript>("GameManager").choosenMap);
		PlayerPrefs.SetInt("5", 1234);
		Play.Do("frames 1");
		Assert.Equal(1234, data.GetComponent<PlayerDataManagerScript>().mapScores[5]);
	}

	[Theory]
	[InlineData("2", "0=50000", false, "open")]
	[InlineData("3", "0=50000 1=50000", false, "points")]
	[InlineData("3", "0=50000 1=50001", false, "open")]
	[InlineData("7", "0=299999", false, "points")]
	[InlineData("7", "0=300000", false, "pack")]
	[InlineData("7", "0=300000", true, "open")]
	public void MapsOpenOnEnoughPointsAndFromSevenOnTheMapPack(string map, string saved, bool purchased, string outcome)
	{
		// The purchase flag is reset in finally, so later tests see no map pack even when a step
		// throws.
		AndroidPurchases.SetPurchasedForTest("mappack", purchased);
		try
		{
			Play.From(2, saved.Split(' '));
			Play.Do("frames 1", "press " + map, "frames 1");
		}
		finally
		{
			AndroidPurchases.SetPurchasedForTest("mappack", false);
		}
		// Map 3 opens only above a total of 100000, one point more than 50000 + 50000, while map 7
		// needs 300000 and then the pack. needPack is read through RuntimeServices.ToBool rather
		// than compared as a bool.
		Assert.Equal(outcome == "open", menu.buttonPressed);
		Assert.Equal(outcome == "points", menu.needPoints);
		Assert.Equal(outcome == "pack", RuntimeServices.ToBool(menu.needPack));
	}
}
