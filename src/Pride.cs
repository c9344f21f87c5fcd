/*
 * Each time the pride screen is enabled, it hides the HUD, loads the player's saved data from
 * PlayerPrefs as JSON under the player's DataKey, and opens the Clan view with its button selected
 * and Kids deselected.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pride : MonoBehaviour
{
	public GameObject Clan;
	public GameObject Kids;
	public Sprite ClanSelected;
	public Sprite ClanDeselected;
	public Sprite KidsSelected;
	public Sprite KidsDeselected;

	public GameObject ClanButton;
	public GameObject KidsButton;


	public PlyerSaveData LoadPrideData;

	void OnEnable()
	{
		SingletonForScripts<UIReferenceManager>.Instance.HideHud();

		SetData();

	}
    private void SetData()
	{
		Controller player = GameObject.FindWithTag("Player").GetComponent<Controller>();
		// Without a saved key, LoadPrideData keeps its previous value.
		if (PlayerPrefs.HasKey(player.DataKey))
			LoadPrideData = JsonUtility.FromJson<PlyerSaveData>(PlayerPrefs.GetString(player.DataKey));

		Clan.SetActive(true);
		ClanButton.GetComponent<Image>().sprite = ClanSelected;
		Kids.SetActive(false);
		KidsButton.GetComponent<Image>().sprite = KidsDeselected;
	}



}
