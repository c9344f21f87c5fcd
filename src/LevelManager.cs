using UnityEngine;

/// <summary>
/// Turns XP into levels: the level rises each time the total reaches its threshold.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public void IncreaseInXp(int xp)
	{
		UserPrefs.CurrentLevelXP += xp;
		// The last level has no threshold to pass, so the level stays a valid index into the thresholds.
		while (UserPrefs.CurrentLevel < Constants.XpRequiredToCompleteLevel.Length - 1 &&
			UserPrefs.CurrentLevelXP >= Constants.XpRequiredToCompleteLevel[UserPrefs.CurrentLevel])
		{
			UserPrefs.CurrentLevel++;
			SingletonForScripts<SoundManager>.Instance.playGameEffectSound("LevelUp");
		}
		UserPrefs.Save();
	}
}
