/*
 * A modal dialog reused for several prompts, configured by inspector flags and by the ID each
 * button passes to OnButtonPress. Start stops gameplay sound, freezes time and hides the HUD. Each
 * close path then decides whether to restore time, the HUD, the quest panel or the main menu.
 * Several close paths share an ad cadence: while UserPrefs.ShowAdToggle is true an ad is requested
 * in Start and shown on close, and the toggle flips each time. BuyWithGems spends gems on special
 * attacks and saves UserPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
	public bool XpPopUp = false;
	public Text Xp;
	public Text CurrentLevel;
	/// <summary>
	/// Written to the Xp text by Start unless a purchase, revive or buy flag takes over.
	/// </summary>
	public int Value;
	public bool BuyPowerAttack = false;
	public bool BuyElectricAttack = false;

	public bool revive = false;

	public bool InappPurchase;
	public GameObject Gem;
	public Text popupText;

	// Use this for initialization
	void Start()
    {

		SingletonForScripts<SoundManager>.Instance.StopGamePlayEffectSource();

		if (UserPrefs.ShowAdToggle)
		{
			SingletonForScripts<AdsManager>.Instance.RequestAd();
		}
		Time.timeScale = 0f;

		SingletonForScripts<UIReferenceManager>.Instance.HideHud();

		// Purchase and revive popups stop here, leaving their text to other callers such as
		// InappPurchaseText.
		if (InappPurchase)
		{
			return;
		}
		if (revive)
		{
			return;
		}
		if (Xp != null)
		{
			Xp.text = Value.ToString();
		}
		if (CurrentLevel != null)
		{
			CurrentLevel.text = (UserPrefs.CurrentLevel + 1).ToString();
		}
		// These checks run after Value is written, so a buy flag replaces that text, and if both
		// flags are set the electric text wins. Both need Xp and Gem assigned.
		if (BuyPowerAttack)
		{
			Gem.SetActive(true);
			Xp.text = "Buy Power Attack for 5 Gems";
		}
		if (BuyElectricAttack)
		{
			Gem.SetActive(true);
			Xp.text = "Buy Electric Attack for 10 Gems";
		}
	}

	/// <summary>
	/// For Amount 50 the text becomes " +50".
	/// </summary>
	public void InappPurchaseText(int Amount)
	{
		Xp.text = " +" + Amount;
	}

	public void OnButtonPress(string ID)
	{

		SingletonForScripts<SoundManager>.Instance.playGameEffectSound("Click");

		switch (ID)
		{
			case "BackButton":
				Destroy(gameObject);
				SingletonForScripts<UIReferenceManager>.Instance.MainMenuReferance.SetActive(false);
				SingletonForScripts<UIReferenceManager>.Instance.ShowHud();
				Time.timeScale = 1;
				break;
			// The ID string must match the button's argument exactly as spelled.
			case "Cancle":
				
				// When the toggle is true an ad is shown and the toggle becomes false, so the next
				// such close skips the ad and sets it true again.
				if (UserPrefs.ShowAdToggle)
				{
					SingletonForScripts<AdsManager>.Instance.DisplayAd();
				}
				UserPrefs.ShowAdToggle = !UserPrefs.ShowAdToggle;
				Destroy(gameObject);
				SingletonForScripts<UIReferenceManager>.Instance.MainMenuReferance.SetActive(false);
				SingletonForScripts<UIReferenceManager>.Instance.ShowHud();
				Time.timeScale = 1;
				break;

			case "Later":
				Destroy(gameObject);
				SingletonForScripts<UIReferenceManager>.Instance.ShowHud();
				break;

			case "OK":
				Destroy(gameObject);
				break;
			case "QuestCompleteCross":

				if (UserPrefs.ShowAdToggle)
				{
					SingletonForScripts<AdsManager>.Instance.DisplayAd();
				}
				UserPrefs.ShowAdToggle = !UserPrefs.ShowAdToggle;

				// At zero or below, a finished tutorial hands over to actual gameplay and
				// TutorialQuestNumber is set to 100. Otherwise the quest panel returns and the
				// popup is destroyed.
				if (UserPrefs.TutorialQuestNumber <= 0)
				{
					if (UserPrefs.IsTutorialFinished)
					{
						if (GameObject.FindWithTag("TutorialManager"))
						{
							GameObject.FindWithTag("TutorialManager").GetComponent<TutorialManager>().LoadActualGameplay();
						}
					}
					
					Time.timeScale = 1;
					UserPrefs.TutorialQuestNumber = 100;
				}
				else
				{
					SingletonForScripts<UIReferenceManager>.Instance.ShowQuest();
					SingletonForScripts<UIReferenceManager>.Instance.MainMenuReferance.SetActive(false);
					Destroy(gameObject);
					Time.timeScale = 1;
				}

				break;
			case "Okay":
				// Branches on the message shown. Text containing "hungry" hides Storage popups and
				// makes both HUD canvas groups visible and interactive, and any other text reopens
				// the quest panel. The popup is deactivated, not destroyed.
				if (popupText.text.Contains("hungry"))
				{
					foreach (GameObject Objects in GameObject.FindGameObjectsWithTag("PopUp"))
					{
						if (Objects.name.Contains("Storage"))
						{
							Objects.SetActive(false);
						}

					}
					if (GameObject.FindWithTag("HUD"))
					{
						if (GameObject.FindWithTag("HUD").GetComponent<CanvasGroup>())
						{
							GameObject.FindWithTag("HUD").GetComponent<CanvasGroup>().alpha = 1;
							GameObject.FindWithTag("HUD").GetComponent<CanvasGroup>().interactable = true;
						}
					}
					if (GameObject.FindWithTag("InGameHud"))
					{
						if (GameObject.FindWithTag("InGameHud").GetComponent<CanvasGroup>())
						{
							GameObject.FindWithTag("InGameHud").GetComponent<CanvasGroup>().alpha = 1;
							GameObject.FindWithTag("InGameHud").GetComponent<CanvasGroup>().interactable = true;
						}
					}
				}
				else
				{
					SingletonForScripts<UIReferenceManager>.Instance.ShowQuest();
				}
				gameObject.SetActive(false);
				Time.timeScale = 1;
				break;
			case "Review":
				// The rated flag is saved before the app leaves for the store page.
				UserPrefs.hasRated = true;
				UserPrefs.Save();
				Application.OpenURL("market://details?id=com.brilaro.supertigersim");

				SingletonForScripts<UIReferenceManager>.Instance.ShowHud();
				Time.timeScale = 1;
				Destroy(gameObject);
				break;
			case "HungryYes":
				// Time resumes, but the HUD and quest stay hidden while the food container is
				// shown.
				Time.timeScale = 1;
				SingletonForScripts<UIReferenceManager>.Instance.HideHud();
				SingletonForScripts<UIReferenceManager>.Instance.HideQuest();
				SingletonForScripts<UIReferenceManager>.Instance.ShowFoodContainer();
				Destroy(gameObject);
				break;
			case "Yes":
				Destroy(gameObject);
				Instantiate(Resources.Load("UI/RateUs"));
				break;
			case "No":
				Destroy(gameObject);
				SingletonForScripts<UIReferenceManager>.Instance.ShowHud();
				Time.timeScale = 1;
				break;
			case "Buy":
				BuyWithGems();
				Destroy(gameObject);
				break;
			case "BuyGems":
				// Setting DirectOpenShop and then calling MainMenu.Start directly reruns the
				// menu's setup with the flag already set.
				SingletonForScripts<UIReferenceManager>.Instance.MainMenuReferance.SetActive(true);
				SingletonForScripts<UIReferenceManager>.Instance.MainMenuReferance.GetComponent<MainMenu>().DirectOpenShop = true;
				SingletonForScripts<UIReferenceManager>.Instance.MainMenuReferance.GetComponent<MainMenu>().Start();
				Destroy(gameObject);
				break;
			case "StartOver":
				if (UserPrefs.ShowAdToggle)
				{
					SingletonForScripts<AdsManager>.Instance.DisplayAd();
				}
				UserPrefs.ShowAdToggle = !UserPrefs.ShowAdToggle;

				// The current activity is cancelled before level 1 is reloaded.
				SingletonForScripts<QuestManager>.Instance.CancelActivityWithoutShowQuest();
				SingletonForScripts<GameManager>.Instance.LoadLevel(1);
				Destroy(gameObject);
				break;
			case "Exit":
				if (UserPrefs.ShowAdToggle)
				{
					SingletonForScripts<AdsManager>.Instance.DisplayAd();
				}
				UserPrefs.ShowAdToggle = !UserPrefs.ShowAdToggle;

				SingletonForScripts<GameManager>.Instance.LoadLevel(0);
				break;
			case "WatchVideo":
				UnityAdsHelper.ShowAd("rewardedVideo");
				break;
			default:
				break;

		}
	}

	/// <summary>
	/// Retagging the deadPlayer object back to Player lets the lookup below reach it for
	/// AliveAfterWatchVideo. The PopUp-tagged object that is found is also destroyed if its name
	/// contains Revive.
	/// </summary>
	public void resurrectForFree()
	{
		SingletonForScripts<UIReferenceManager>.Instance.ShowHud();
		GameObject tempPlayer = GameObject.FindWithTag("deadPlayer");
		if (tempPlayer)
		{
			tempPlayer.tag = "Player";
		}
		GameObject.FindWithTag("Player").GetComponent<Controller>().AliveAfterWatchVideo();
		Destroy(gameObject);
		if (GameObject.FindWithTag("PopUp").name.Contains("Revive"))
		{
			Destroy(GameObject.FindWithTag("PopUp"));
		}
	}

	/// <summary>
	/// Checks the balance before charging: Power Attack costs 5 gems and Electric Attack costs 10.
	/// With 7 gems an Electric Attack purchase shows OutOfGems and changes nothing. Each flag is
	/// handled separately, so setting both makes two purchases.
	/// </summary>
	void BuyWithGems()
	{
		if (BuyPowerAttack)
		{
			if (UserPrefs.Gems >= 5)
			{
				UserPrefs.Gems -= 5;
				UserPrefs.PowerAttack += 1;
				UserPrefs.Save();
				Instantiate(Resources.Load("UI/Unlocked Successfully"));
				SingletonForScripts<GameManager>.Instance.SpecialAttackButtons();
			}
			else
			{
				Instantiate(Resources.Load("UI/OutOfGems"));

			}

		}
		if (BuyElectricAttack)
		{
			if (UserPrefs.Gems >= 10)
			{
				UserPrefs.Gems -= 10;
				UserPrefs.ElectricAttack += 1;
				UserPrefs.Save();
				Instantiate(Resources.Load("UI/Unlocked Successfully"));
				SingletonForScripts<GameManager>.Instance.SpecialAttackButtons();
			}
			else
			{
				Instantiate(Resources.Load("UI/OutOfGems"));

			}

		}



	}
}
