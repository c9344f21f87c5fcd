using UnityEngine;

/// <summary>
/// Ends the activity in process when what the player did matches its name.
/// </summary>
public class QuestManager : MonoBehaviour
{
	public void CheckCompletedActivity(string type, string name)
	{
		if (!UserPrefs.InProcess || name != UserPrefs.ActivityName)
			return;
		CancelActivityWithoutShowQuest();
		SingletonForScripts<SoundManager>.Instance.playGameEffectSound("QuestComplete");
		Instantiate(Resources.Load("UI/QuestComplete"));
	}

	public void CancelActivityWithoutShowQuest()
	{
		UserPrefs.InProcess = false;
		UserPrefs.ActivityName = "";
		UserPrefs.Save();
	}
}
