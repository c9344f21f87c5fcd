using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Evolve screen: the player's vitality.
/// </summary>
public class Evolve : MonoBehaviour
{
	public void setEvolve()
	{
		GetComponent<Text>().text = UserPrefs.vitality.ToString();
	}
}
