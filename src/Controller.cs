using UnityEngine;

/// <summary>
/// The player's lion or a clan partner: its health, its name and sex, and the key its data is saved under.
/// </summary>
public class Controller : Animal
{
	public float Health;
	public string Name;
	public bool isFemale;
	public string DataKey;

	void Start()
	{
		setHealth(Health);
	}

	/// <summary>
	/// At zero health the lion is tagged deadPlayer and the revive pop-up opens.
	/// </summary>
	public void gethit(float damageAmount)
	{
		setHealth(getHealth() - damageAmount);
		if (getHealth() <= 0)
		{
			gameObject.tag = "deadPlayer";
			Instantiate(Resources.Load("UI/Revive"));
		}
	}

	public void AliveAfterWatchVideo()
	{
		setHealth(Health);
	}

	public void SaveData()
	{
		PlyerSaveData data = new PlyerSaveData();
		data.Name = Name;
		data.isFemale = isFemale;
		PlayerPrefs.SetString(DataKey, JsonUtility.ToJson(data));
		PlayerPrefs.Save();
	}
}
