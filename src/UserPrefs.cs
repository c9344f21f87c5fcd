using System;
using UnityEngine;

/// <summary>
/// The player's progress and settings, kept in PlayerPrefs. isSound and isMusic are true when muted.
/// </summary>
public static class UserPrefs
{
	public static int ActiveClanMembers;
	public static string ActivityName = "";
	/// <summary>
	/// Saved as the string of ToBinary, since PlayerPrefs holds only ints, floats and strings.
	/// </summary>
	public static DateTime ActivityTimer;
	public static bool AttackAnimalTutorial;
	public static int CurrentLevel;
	public static int CurrentLevelXP;
	public static int ElectricAttack;
	public static bool FirstTimeGameRun = true;
	public static int Gems;
	public static bool InProcess;
	public static bool IsTutorialFinished;
	public static int PowerAttack;
	public static bool ShowAdToggle;
	/// <summary>
	/// When the menu opened during an activity; not saved.
	/// </summary>
	public static DateTime SkipTime;
	/// <summary>
	/// The tutorial quest starts at 2; a first kill sets it to 1 and finishing the tutorial sets it
	/// to 100.
	/// </summary>
	public static int TutorialQuestNumber = 2;
	public static bool UseElectricAttackTutorial;
	public static bool hasRated;
	public static bool isMusic;
	public static bool isSound;
	/// <summary>
	/// Starts at 4, which the Evolve screen shows.
	/// </summary>
	public static int vitality = 4;

	public static void Save()
	{
		PlayerPrefs.SetInt("ActiveClanMembers", ActiveClanMembers);
		PlayerPrefs.SetString("ActivityName", ActivityName);
		PlayerPrefs.SetString("ActivityTimer", ActivityTimer.ToBinary().ToString());
		SetBool("AttackAnimalTutorial", AttackAnimalTutorial);
		PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);
		PlayerPrefs.SetInt("CurrentLevelXP", CurrentLevelXP);
		PlayerPrefs.SetInt("ElectricAttack", ElectricAttack);
		SetBool("FirstTimeGameRun", FirstTimeGameRun);
		PlayerPrefs.SetInt("Gems", Gems);
		SetBool("InProcess", InProcess);
		SetBool("IsTutorialFinished", IsTutorialFinished);
		PlayerPrefs.SetInt("PowerAttack", PowerAttack);
		SetBool("ShowAdToggle", ShowAdToggle);
		PlayerPrefs.SetInt("TutorialQuestNumber", TutorialQuestNumber);
		SetBool("UseElectricAttackTutorial", UseElectricAttackTutorial);
		SetBool("hasRated", hasRated);
		SetBool("isMusic", isMusic);
		SetBool("isSound", isSound);
		PlayerPrefs.SetInt("vitality", vitality);
		// Writes the keys to storage at once instead of waiting for a normal quit.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A value never saved keeps what it has.
	/// </summary>
	public static void Load()
	{
		ActiveClanMembers = PlayerPrefs.GetInt("ActiveClanMembers", ActiveClanMembers);
		ActivityName = PlayerPrefs.GetString("ActivityName", ActivityName);
		// The default is the current value in the same binary form, so a missing key parses back
		// unchanged. A stored string that is not a long throws here.
		ActivityTimer = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("ActivityTimer", ActivityTimer.ToBinary().ToString())));
		AttackAnimalTutorial = GetBool("AttackAnimalTutorial", AttackAnimalTutorial);
		CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", CurrentLevel);
		CurrentLevelXP = PlayerPrefs.GetInt("CurrentLevelXP", CurrentLevelXP);
		ElectricAttack = PlayerPrefs.GetInt("ElectricAttack", ElectricAttack);
		FirstTimeGameRun = GetBool("FirstTimeGameRun", FirstTimeGameRun);
		Gems = PlayerPrefs.GetInt("Gems", Gems);
		InProcess = GetBool("InProcess", InProcess);
		IsTutorialFinished = GetBool("IsTutorialFinished", IsTutorialFinished);
		PowerAttack = PlayerPrefs.GetInt("PowerAttack", PowerAttack);
		ShowAdToggle = GetBool("ShowAdToggle", ShowAdToggle);
		TutorialQuestNumber = PlayerPrefs.GetInt("TutorialQuestNumber", TutorialQuestNumber);
		UseElectricAttackTutorial = GetBool("UseElectricAttackTutorial", UseElectricAttackTutorial);
		hasRated = GetBool("hasRated", hasRated);
		isMusic = GetBool("isMusic", isMusic);
		isSound = GetBool("isSound", isSound);
		vitality = PlayerPrefs.GetInt("vitality", vitality);
	}

	private static void SetBool(string key, bool value)
	{
		// Bools are stored as 1 or 0.
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	private static bool GetBool(string key, bool defaultValue)
	{
		// Only a stored 1 reads as true; any other stored int reads as false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}
}
