using UnityEngine;

/// <summary>
/// The gameplay scene's UI that menus and pop-ups reach: the in-game menu, the quest panel, the food
/// container, the HUD and its buttons.
/// </summary>
public class UIReferenceManager : SingletonForScripts<UIReferenceManager>
{
	public GameObject MainMenuReferance;
	public GameObject Quest;
	public GameObject FoodContainer;
	public GameObject[] HudButtons;

	public void HideHud()
	{
		SetHud(0, false);
	}

	public void ShowHud()
	{
		SetHud(1, true);
	}

	/// <summary>
	/// Fades both HUDs and their clicks together.
	/// </summary>
	private void SetHud(float alpha, bool interactable)
	{
		foreach (string hudTag in new[] { "HUD", "InGameHud" })
		{
			GameObject hud = GameObject.FindWithTag(hudTag);
			if (hud && hud.GetComponent<CanvasGroup>())
			{
				hud.GetComponent<CanvasGroup>().alpha = alpha;
				hud.GetComponent<CanvasGroup>().interactable = interactable;
			}
		}
	}

	public void HideButton(string name)
	{
		SetButton(name, false);
	}

	public void ShowButton(string name)
	{
		SetButton(name, true);
	}

	private void SetButton(string name, bool active)
	{
		foreach (GameObject button in HudButtons)
		{
			if (button.name == name)
				button.SetActive(active);
		}
	}

	public void ShowQuest()
	{
		Quest.SetActive(true);
	}

	public void HideQuest()
	{
		Quest.SetActive(false);
	}

	public void ShowFoodContainer()
	{
		FoodContainer.SetActive(true);
	}
}
