using UnityEngine;

/// <summary>
/// Quality choices; blood effects are shown unless switched off.
/// </summary>
public class QualitySetting : MonoBehaviour
{
	public bool Blood = true;
}
