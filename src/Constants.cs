/// <summary>
/// Game data: rewards, rates, level thresholds, lion names and loading tips.
/// </summary>
public static class Constants
{
	public const int XpKillAnimal = 20;

	/// <summary>
	/// An animal regenerates once every tenth of this many seconds.
	/// </summary>
	public const float IncreaseEnemyHealthBy = 10f;

	public const int PlayerStart_Vitality = 5;

	/// <summary>
	/// Total XP that completes each level, ascending; the last level has no next one.
	/// </summary>
	public static readonly int[] XpRequiredToCompleteLevel = { 100, 250, 500, 1000, 2000 };

	public static readonly string[] Lion_Names = { "Asante", "Kito", "Zuri", "Amara", "Tau" };

	public static readonly string[] Game_Tips =
	{
		"Eat what you hunt to keep your strength.",
		"A defeated lion can join your clan.",
		"Buy special attacks with gems in the store."
	};
}
