using UnityEngine;

/// <summary>
/// The tutorial's two steps, attacking an animal and using the electric attack, counted down in
/// UserPrefs.TutorialQuestNumber.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public enum TutorialState
	{
		AttackAnimal,
		UseElectricAttack
	}

	public TutorialState Tutorial;

	void Start()
	{
		// A saved game whose first step is done goes on with the second.
		if (UserPrefs.AttackAnimalTutorial)
			Tutorial = TutorialState.UseElectricAttack;
	}

	/// <summary>
	/// Ends the current step: the next one begins, or after the last the tutorial is finished.
	/// </summary>
	public void CompleteTutorial()
	{
		UserPrefs.TutorialQuestNumber--;
		if (UserPrefs.TutorialQuestNumber > 0)
			Tutorial = TutorialState.UseElectricAttack;
		else
			UserPrefs.IsTutorialFinished = true;
		UserPrefs.Save();
		Instantiate(Resources.Load("UI/QuestComplete"));
	}

	public void LoadActualGameplay()
	{
		SingletonForScripts<GameManager>.Instance.LoadLevel(1);
	}
}
