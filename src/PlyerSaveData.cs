using System;

/// <summary>
/// What a lion's save holds.
/// </summary>
[Serializable]
public class PlyerSaveData
{
	public string Name;
	public bool isFemale;
}
