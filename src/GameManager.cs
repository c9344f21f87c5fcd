using UnityEngine;

/// <summary>
/// Which state the game is in, level loads, and the HUD's special attack buttons.
/// </summary>
public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		MAINMENU,
		GamePlay
	}

	/// <summary>
	/// Level 0 is the main menu; every other level is gameplay.
	/// </summary>
	public GameState GetCurrentGameState()
	{
		return Application.loadedLevel == 0 ? GameState.MAINMENU : GameState.GamePlay;
	}

	/// <summary>
	/// Pop-ups pause the game before they load a level, so time runs again first.
	/// </summary>
	public void LoadLevel(int level)
	{
		Time.timeScale = 1;
		Application.LoadLevel(level);
	}

	/// <summary>
	/// Shows the button of each special attack the player owns and hides the others.
	/// </summary>
	public void SpecialAttackButtons()
	{
		if (UserPrefs.PowerAttack > 0)
			SingletonForScripts<UIReferenceManager>.Instance.ShowButton("PowerAttack");
		else
			SingletonForScripts<UIReferenceManager>.Instance.HideButton("PowerAttack");

		if (UserPrefs.ElectricAttack > 0)
			SingletonForScripts<UIReferenceManager>.Instance.ShowButton("ElectricAttack");
		else
			SingletonForScripts<UIReferenceManager>.Instance.HideButton("ElectricAttack");
	}
}
