using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The enemy health bar's fill.
/// </summary>
public class HealthSystem : MonoBehaviour
{
	/// <summary>
	/// Fills the bar with the share of all health left, the spare packs included.
	/// </summary>
	public void SetReferanceHealth(float maxHealth, float health, int maxPacks, int packs)
	{
		GetComponent<Image>().fillAmount = (packs * maxHealth + health) / ((maxPacks + 1) * maxHealth);
	}
}
