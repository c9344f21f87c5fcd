/*
 * Drives the main menu, loading screen, in-game menu and its tabs with typed commands. Checks what
 * they show, which screens they open, and how they set Time.timeScale and the loaded level. Some
 * tests set UserPrefs directly and then call MainMenu Start to control the stats shown.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuShowsStatsAndFillsAStarForEachThirdOfTheLevel()
	{
		// Level 1 is shown as LVL: 2.
		UserPrefs.CurrentLevel = 1;
		UserPrefs.vitality = 5;
		UserPrefs.CurrentLevelXP = 175;
		Run("MainMenu Start");
		Assert.Equal(("26%", "40%", "LVL: 2"), (Get<Text>("StaminaPercentage").text, Get<Text>("EnergyPercentage").text, Get<Text>("PlayerLevel").text));
		// Both expectations fit stars of 50 XP each counted from 100 XP: (175 − 100) / 50 gives
		// 1.5 stars, and (240 − 100) / 50 gives 2.8, rounded to three places.
		Assert.Equal(new[] { 1f, 0.5f, 0f }, Get<MainMenu>("MainMenu").Stars.Select(s => s.fillAmount));
		UserPrefs.CurrentLevelXP = 240;
		Run("MainMenu Start");
		Assert.Equal(new[] { 1f, 1f, 0.8f }, Get<MainMenu>("MainMenu").Stars.Select(s => (float)Math.Round(s.fillAmount, 3)));
		UserPrefs.CurrentLevelXP = 175;
		// With FirstTimeGameRun false, the second star still fills to half.
		UserPrefs.FirstTimeGameRun = false;
		Run("MainMenu Start");
		Assert.Equal(0.5f, Get<Image>("Star2").fillAmount);
	}

	[Fact]
	public void LoadingScreenShowsATip()
	{
		Run("LoadingScreen SetActive true");
		Assert.Contains(Get<Text>("Tip").text, Constants.Game_Tips);
	}

	[Fact]
	public void MapShortcutOpensTheMapOnceInsteadOfTheStore()
	{
		Play();
		// Setting DirectOpenMap before the menu opens shows the Map instead of the Store, pauses
		// time and resets the flag, so the shortcut works once.
		Run("InGameMenu DirectOpenMap true", "InGameMenu SetActive true");
		Assert.True(Find("Map").activeSelf && !Find("Store").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<MainMenu>("InGameMenu").DirectOpenMap);
	}

	[Fact]
	public void MenuButtonsOpenLinksAndPlay()
	{
		Printed();
		Run("MainMenu MainMenuButtonPress MoreGames", "MainMenu MainMenuButtonPress facebook", "MainMenu MainMenuButtonPress twitter");
		// Each of the three link buttons prints one https link line.
		Assert.Equal(3, Printed().Split('\n').Count(line => line.StartsWith("[url] https://")));
		Play();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TabsShowOneScreenAndHighlightItsButton()
	{
		// Opening Clan after Map hides the Map and swaps both button sprites.
		Run("MainMenu OnButtonPress Map", "MainMenu OnButtonPress Clan");
		Assert.False(Find("Map").activeSelf);
		Assert.True(Find("Clan").activeSelf);
		Assert.Equal(("PrideOn", "MapButtonOff"), (Get<Image>("PrideButton").sprite.name, Get<Image>("MapButton").sprite.name));
		Run("MainMenu OnButtonPress Customization");
		Assert.True(Find("ColorCamera").activeSelf);
		Run("MainMenu OnButtonPress Evolve");
		Assert.False(Find("ColorCamera").activeSelf);
		Assert.Equal("4", Get<Text>("Evolve").text);
	}

	[Fact]
	public void InGameMenuPausesOnTheStoreExitResumesAndQuitLeaves()
	{
		Play();
		Run("InGameMenu SetActive true");
		// Opening the menu pauses time, hides the in-game HUD, shows the Store and switches off
		// touch input; ExitMenu restores them.
		Assert.Equal((0f, 0f), (Time.timeScale, Get<CanvasGroup>("InGameHud").alpha));
		Assert.True(Find("Store").activeSelf);
		Assert.False(Find("TouchPanel").activeSelf || Get<TouchCamera>("Main Camera").enabled);
		Run("InGameMenu ExitMenu");
		Assert.Equal((1f, 1f), (Time.timeScale, Get<CanvasGroup>("InGameHud").alpha));
		Assert.False(Find("InGameMenu").activeSelf);
		Assert.True(Find("TouchPanel").activeSelf);
		Run("InGameMenu LoadMainMenu", "Quit OnButtonPress Exit");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TimeSpentInTheMenuIsAddedToTheActivityTimer()
	{
		Play();
		UserPrefs.InProcess = true;
		UserPrefs.ActivityTimer = new DateTime(2026, 1, 1);
		Run("InGameMenu SetActive true");
		// Moving SkipTime back 30 seconds makes the menu seem open that long without waiting; the
		// bound of 31 allows for real time passing during the test.
		UserPrefs.SkipTime = UserPrefs.SkipTime.AddSeconds(-30);
		Run("InGameMenu ExitMenu");
		Assert.InRange((UserPrefs.ActivityTimer - new DateTime(2026, 1, 1)).TotalSeconds, 30, 31);
	}

	[Fact]
	public void ClanScreenLoadsThePlayersSaveAndOpensOnTheClanPanel()
	{
		Play();
		// The player's save must be written before the Clan tab loads it.
		Run("Player SaveData", "InGameMenu SetActive true", "InGameMenu OnButtonPress Clan");
		Assert.Equal("Jabari", Get<Pride>("Clan").LoadPrideData.Name);
		Assert.True(Find("ClanPanel").activeSelf && !Find("KidsPanel").activeSelf);
		Assert.Equal(("ClanSelected", "KidsDeselected"), (Get<Image>("ClanButton").sprite.name, Get<Image>("KidsButton").sprite.name));
	}
}
