/*
 * Drives the tabbed menu. Start picks a mode from its flags and the game state. OnButtonPress
 * swaps which single panel is shown and which tab button looks selected, and ExitMenu or
 * LoadMainMenu close the menu. When the menu opens during gameplay it freezes time with
 * Time.timeScale = 0 and hides the HUD, and ExitMenu undoes both. In the main menu state it also
 * fills the stamina, hunger and energy bars and three level stars from UserPrefs, while OnEnable
 * and OnDisable add time spent in the menu during an activity to UserPrefs.ActivityTimer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{


	/// <summary>
	/// Panel objects. ResetAll turns off Evolove through Storage and OnButtonPress turns one of
	/// them back on. Controll and InGameHud are not switched in this class.
	/// </summary>
	public GameObject Controll;
	public GameObject InGameHud;
	public GameObject Evolove;
	public GameObject Map;
	public GameObject Setting;
	public GameObject Customization;
	public GameObject Info;
	public GameObject Clan;
	public GameObject Store;
	public GameObject Storage;

	public Text CurrentLevelText;

	/// <summary>
	/// Buttons and sprites are matched by name substring, not by index, so a button's name must
	/// contain its tab key and sprite names must contain the matching names.
	/// </summary>
	public Button[] MenuButtons;
	public Sprite[] UnSelected;
	public Sprite[] Selected;
	public Image playerStamina;
	public Image playerHunger;
	public Image playerEnergy;
	public Text clanSize;
	public Text playerLevel;
	/// <summary>
	/// Three star images, filled in order from the player's progress through the current level.
	/// </summary>
	public Image[] Stars;
	public Text GemCount;
	public Text StaminaPercentage;
	public Text EnergyPercentage;
	public Text HungerPercentage;

	private float maxLevelXP;
	private float currentLevelXP;
	private float PreviousLevelXP;

	private float percentage;
	private float combinePercentage;
	private float fillAmount;
	private GameObject Cam2;

	/// <summary>
	/// When set, Start only shows a random tip and returns.
	/// </summary>
	public bool isLoadingScreen = false;
	public Text LoadingScreenText;
	public bool DirectOpenShop;
	public bool DirectOpenMap;


	// Use this for initialization
	public void Start()
    {
	    // Loaded first because the branches below read UserPrefs.
	    UserPrefs.Load();

	    SingletonForScripts<GAManager>.Instance.LogDesignEvent("GamePlay:MenusButton");

	    // Map-only entry pauses the game, opens the Map tab and hides the HUD. It clears the flag
	    // so the next Start takes the normal path, and returning here also skips the TouchCamera
	    // step.
	    if (DirectOpenMap)
	    {
		    Time.timeScale = 0;
		    OnButtonPress("Map");
		    SingletonForScripts<UIReferenceManager>.Instance.HideHud();
		    CurrentLevelText.text = "Lvl : " + (UserPrefs.CurrentLevel + 1);
		    DirectOpenMap = false;
		    return;
	    }


	    if (isLoadingScreen)
		{
			// Random.Range with int bounds excludes the upper bound, so any index from 0 to
			// Length-1 can be chosen.
			LoadingScreenText.text = Constants.Game_Tips[UnityEngine.Random.Range(0, Constants.Game_Tips.Length)];
			return;
		}


	    // Opened during gameplay, the menu pauses the game, hides the touch panel and lands on the
	    // Store tab.
	    if (SingletonForScripts<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GamePlay)
	    {

		    Time.timeScale = 0;
		    SingletonForScripts<UIReferenceManager>.Instance.HideButton("TouchPanel");
		    OnButtonPress("Store");
		    SingletonForScripts<UIReferenceManager>.Instance.HideHud();

		    CurrentLevelText.text = "Lvl : " + (UserPrefs.CurrentLevel + 1);
	    }

		// Touch control of the main camera is switched off while the menu is up.
		if (GameObject.FindGameObjectWithTag("MainCamera").GetComponent<TouchCamera>())
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<TouchCamera>().enabled = false;
		}

		if (SingletonForScripts<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.MAINMENU)
		{
			UserPrefs.InProcess = false;
			// Stamina and hunger share one formula, the vitality sum scaled by 2/3 over 15. For a
			// sum of 15 the bar is 10/15 ≈ 0.667, and the label reads 66% because the int cast
			// truncates.
			playerStamina.fillAmount = ((Constants.PlayerStart_Vitality + (UserPrefs.vitality - 4)) * 2.0f) / 3f / 15.0f;
			StaminaPercentage.text = ((int)(playerStamina.fillAmount * 100)) + "%";

			playerHunger.fillAmount = ((Constants.PlayerStart_Vitality + (UserPrefs.vitality - 4)) * 2.0f) / 3f / 15.0f;
			HungerPercentage.text = ((int)(playerHunger.fillAmount * 100)) + "%";

			// Energy uses the unscaled sum over 15, so the same sum of 15 gives a full bar and
			// 100%.
			playerEnergy.fillAmount = (Constants.PlayerStart_Vitality + (UserPrefs.vitality - 4)) / 15.0f;
			EnergyPercentage.text = ((int)(playerEnergy.fillAmount * 100)) + "%";

			clanSize.text = "Clan Size: " + UserPrefs.ActiveClanMembers + "X";
			playerLevel.text = "LVL: " + (UserPrefs.CurrentLevel + 1);

			GemCount.text = "" + UserPrefs.Gems;

			currentLevelXP = UserPrefs.CurrentLevelXP;
			// Progress is measured from the previous level's threshold, so level 0 counts from
			// zero XP.
			if (UserPrefs.CurrentLevel > 0)
				PreviousLevelXP = Constants.XpRequiredToCompleteLevel[UserPrefs.CurrentLevel - 1];
			else
				PreviousLevelXP = 0;

			maxLevelXP = Constants.XpRequiredToCompleteLevel[UserPrefs.CurrentLevel];
			// Example: with previous 100, max 200 and current 150, percentage is 50,
			// combinePercentage is 150 and fillAmount is 1.5, spread over three stars below.
			percentage = ((currentLevelXP - PreviousLevelXP) * 100f)/(maxLevelXP - PreviousLevelXP);
			combinePercentage = percentage * 3;
			fillAmount = combinePercentage / 100;

			// Each star takes one unit of fillAmount, so 1.5 fills the first star and half of the
			// second. Values above 3 match no branch and leave the stars unchanged.
			if (fillAmount < 1)
			{
				Stars[0].fillAmount = fillAmount;
			}
			else if (fillAmount < 2)
			{
				Stars[0].fillAmount = 1;
				Stars[1].fillAmount = fillAmount - 1;
			}
			else if (fillAmount <= 3)
			{
				Stars[0].fillAmount = 1;
				Stars[1].fillAmount = 1;
				Stars[2].fillAmount = fillAmount - 2;
			}

		}

	}
	/// <summary>
	/// Records when the menu opened during an in-progress activity, for OnDisable to use.
	/// </summary>
	private void OnEnable()
	{
		if (UserPrefs.InProcess)
		{
			UserPrefs.SkipTime = DateTime.Now;
		}
	}
	private void OnDisable()
	{
		if (UserPrefs.InProcess)
		{
			// Moves ActivityTimer later by the seconds the menu was open. For example, 30 seconds
			// in the menu adds 30 seconds.
			UserPrefs.ActivityTimer = UserPrefs.ActivityTimer.AddSeconds((DateTime.Now - UserPrefs.SkipTime).TotalSeconds);
		}
	}
	/// <summary>
	/// Title-screen buttons. Each logs a design event before acting, and an unknown ID only plays
	/// the click.
	/// </summary>
	public void MainMenuButtonPress(string ButtonID)
	{


		SingletonForScripts<SoundManager>.Instance.playGameEffectSound("Click");
		switch (ButtonID)
		{
			case "Play":
				SingletonForScripts<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
				SingletonForScripts<GameManager>.Instance.LoadLevel(1);
				break;
			case "MoreGames":
				SingletonForScripts<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Brilaro,+Inc.+(Ticker:+RENREDOR)");
				break;
			case "facebook":
				SingletonForScripts<GAManager>.Instance.LogDesignEvent("MainMenu:facebook");
				Application.OpenURL("https://www.facebook.com/Brilaro");
				break;
			case "twitter":
				SingletonForScripts<GAManager>.Instance.LogDesignEvent("MainMenu:twitter");
				Application.OpenURL("https://twitter.com/Brilaro");
				break;
		}
	}
	/// <summary>
	/// Reverses the gameplay pause from Start: it shows the HUD, restores normal time, hides the
	/// menu and the player's ColorCamera, and shows the touch panel again.
	/// </summary>
	public void ExitMenu()
	{
		SingletonForScripts<UIReferenceManager>.Instance.ShowHud();
		Time.timeScale = 1;
		gameObject.SetActive(false);
		if (GameObject.FindWithTag("Player").transform.FindChild("ColorCamera"))
		{
			GameObject.FindWithTag("Player").transform.FindChild("ColorCamera").gameObject.SetActive(false);
		}

		SingletonForScripts<UIReferenceManager>.Instance.ShowButton("TouchPanel");
	}
	public void LoadMainMenu()
	{
		gameObject.SetActive(false);
		// The menu hides itself and hands over to the Quit prefab loaded from Resources.
		Instantiate(Resources.Load("UI/Quit"));

	}
	// Update is called once per frame
	void Update()
    {
	}
	public void OnButtonPress(string ButtonID)
	{

		 // Clearing first leaves every panel off and every button unselected, so each case turns
		 // exactly one back on. The default case leaves all of them off.
		 ResetAll();
		SingletonForScripts<SoundManager>.Instance.playGameEffectSound("Click");



		switch (ButtonID)
		{

			case "Play":
				SingletonForScripts<GameManager>.Instance.LoadLevel(1);
				break;
			case "Evolve":
				Evolove.SetActive(true);
				// setEvolve runs after activation, so the Evolve panel is refreshed each time its
				// tab opens.
				Evolove.GetComponent<Evolve>().setEvolve();
				setSelectedImage("Evolve");
				break;
			case "Map":
				Map.SetActive(true);
				setSelectedImage("Map");
				break;
			case "Customization":
				Customization.SetActive(true);
				setSelectedImage("Customization");
				

				// ResetAll has just disabled the ColorCamera, and only this tab turns it back on.
				if (GameObject.FindWithTag("Player").transform.FindChild("ColorCamera"))
				{
					GameObject.FindWithTag("Player").transform.FindChild("ColorCamera").gameObject.SetActive(true);
				}
				break;
			
			case "Store":
				Store.SetActive(true);
				setSelectedImage("Store");
				break;

			case "Settings":
				Setting.SetActive(true);
				setSelectedImage("Settings");
				break;
			case "Info":
				Info.SetActive(true);
				setSelectedImage("Info");
				break;
			case "Clan":
				Clan.SetActive(true);
				// The Clan tab's button and sprite are looked up by "Pride", not "Clan".
				setSelectedImage("Pride");
				break;
			case "Storage":
				Storage.SetActive(true);
				setSelectedImage("Storage");
				break;	
			default:
				break;
		}
	}
	/// <summary>
	/// Only the first button whose name contains name is changed. If no Selected sprite matches,
	/// that button gets a null sprite.
	/// </summary>
	private void setSelectedImage(string name)
	{
		foreach (Button MenuButton in MenuButtons)
		{
			if (MenuButton.name.Contains(name))
			{
				MenuButton.GetComponent<Image>().sprite = GetSelectedSpriteByName(name);
				break;
			}
		}
	}
	/// <summary>
	/// ResetAll passes a full button name, so here the sprite name must contain the button name,
	/// the reverse of setSelectedImage's button match. Returns null when no sprite matches.
	/// </summary>
	private Sprite GetUnSelectedSpriteByName(string name)
	{
		foreach (Sprite UnSelectedImage in UnSelected)
		{
			if (UnSelectedImage.name.Contains(name))
			{
				return UnSelectedImage;
			}
		}
		return null;
	}

	private Sprite GetSelectedSpriteByName(string name)
	{
		foreach (Sprite SelectedImage in Selected)
		{
			if (SelectedImage.name.Contains(name))
			{
				return SelectedImage;
			}
		}
		return null;
	}

	private void ResetAll()
	{
		foreach (Button MenuButton in MenuButtons)
		{
			MenuButton.GetComponent<Image>().sprite = GetUnSelectedSpriteByName(MenuButton.name);
		}
		Evolove.SetActive(false);
		Map.SetActive(false);
		Setting.SetActive(false);
		Customization.SetActive(false);
		Info.SetActive(false);
		Clan.SetActive(false);
		Store.SetActive(false);
		Storage.SetActive(false);
		if (GameObject.FindWithTag("Player").transform.FindChild("ColorCamera"))
		{
			GameObject.FindWithTag("Player").transform.FindChild("ColorCamera").gameObject.SetActive(false);
		}

	}
}
