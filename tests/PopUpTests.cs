/*
 * Spawns the game's pop-ups during play and presses their buttons, checking pausing, the HUD, ads,
 * purchases with gems, links and revive choices. Output is cleared with Printed() before the steps
 * whose printed lines are checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopUpTests : GameTest
{
	[Fact]
	public void PopUpPausesAndEveryOtherCloseShowsAnAd()
	{
		Play();
		Printed();
		Run("spawn UI/OutOfGems");
		Assert.Equal((0f, 0f), (Time.timeScale, Get<CanvasGroup>("HUD").alpha));
		Run("OutOfGems OnButtonPress Cancle");
		Assert.Equal((1f, 1f), (Time.timeScale, Get<CanvasGroup>("HUD").alpha));
		Assert.DoesNotContain("[ads]", Printed());
		// The first close showed no ad; the second pop-up requests one, and its close displays it
		// and turns ShowAdToggle off.
		Run("spawn UI/OutOfGems");
		Assert.Contains("[ads] request", Printed());
		Run("OutOfGems OnButtonPress Cancle");
		Assert.Contains("[ads] display", Printed());
		Assert.False(UserPrefs.ShowAdToggle);
	}

	[Fact]
	public void HungryWarningResumesOrLeadsToFood()
	{
		Play();
		// With the HUD's CanvasGroup destroyed, the Hungry pop-up is checked against InGameHud
		// alone.
		Object.Destroy(Get<CanvasGroup>("HUD"));
		Run("spawn UI/Hungry", "Hungry OnButtonPress Okay");
		Assert.Equal((1f, true, 1f), (Get<CanvasGroup>("InGameHud").alpha, Get<CanvasGroup>("InGameHud").interactable, Time.timeScale));
		Assert.False(Find("Hungry(Clone)").activeSelf);
		// HungryYes leads to the food container with time running but the HUD hidden.
		Run("spawn UI/Hungry", "Hungry OnButtonPress HungryYes");
		Assert.True(Find("FoodContainer").activeSelf && !Find("Quest").activeSelf);
		Assert.Equal((1f, 0f), (Time.timeScale, Get<CanvasGroup>("InGameHud").alpha));
	}

	[Fact]
	public void LikingTheGameLeadsToARatingThatIsSaved()
	{
		Play();
		Printed();
		Run("spawn UI/Quit", "Quit OnButtonPress Yes", "RateUs OnButtonPress Review");
		Assert.Contains("[url] market://", Printed());
		Assert.Equal(1, PlayerPrefs.GetInt("hasRated"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SpecialAttacksAreBoughtWithEnoughGemsOnly()
	{
		Play();
		UserPrefs.Gems = 12;
		Run("spawn UI/BuyElectricAttack");
		Assert.Equal("Buy Electric Attack for 10 Gems", Get<Text>("Xp").text);
		Run("BuyElectricAttack OnButtonPress Buy");
		// 12 gems less the 10 the electric attack costs leaves 2, also saved to PlayerPrefs; with
		// 2 left, the power attack is refused and OutOfGems opens.
		Assert.Equal((2, 1, 2), (UserPrefs.Gems, UserPrefs.ElectricAttack, PlayerPrefs.GetInt("Gems")));
		Assert.True(Find("ElectricAttack").activeSelf && Exists("Unlocked Successfully(Clone)"));
		Run("Unlocked Successfully OnButtonPress OK", "spawn UI/BuyPowerAttack", "BuyPowerAttack OnButtonPress Buy");
		Assert.Equal((2, 0), (UserPrefs.Gems, UserPrefs.PowerAttack));
		Assert.True(Exists("OutOfGems(Clone)") && !Find("PowerAttack").activeSelf);
	}

	[Fact]
	public void OutOfGemsOpensTheStore()
	{
		Play();
		Run("spawn UI/OutOfGems", "OutOfGems OnButtonPress BuyGems");
		Assert.True(Find("InGameMenu").activeSelf && Find("Store").activeSelf);
		Assert.False(Exists("OutOfGems(Clone)"));
	}

	[Fact]
	public void ReviveOffersAVideoWithoutRewardAStartOverOrTheMainMenu()
	{
		Play();
		UserPrefs.InProcess = true;
		UserPrefs.ActivityName = "Fight";
		// Ten attacks of 10 kill the player; the video prints a show call but does not revive him.
		Run(Enumerable.Repeat("Deer Attack", 10).ToArray());
		Printed();
		Run("Revive OnButtonPress WatchVideo");
		Assert.Contains("[ads] show rewardedVideo", Printed());
		Assert.Equal("deadPlayer", Find("Player").tag);
		Run("Revive OnButtonPress StartOver");
		// StartOver reloads level 1, revives the player, clears InProcess and resumes time; Exit
		// from a new Revive pop-up returns to level 0.
		Assert.Contains("[level] 1 loaded", Printed());
		Assert.Equal(("Player", false, 1f), (Find("Player").tag, UserPrefs.InProcess, Time.timeScale));
		Run("spawn UI/Revive", "Revive OnButtonPress Exit");
		Assert.Equal((0, 1f), (Application.loadedLevel, Time.timeScale));
	}
}
