using UnityEngine;

/// <summary>
/// MonoBehavior singleton for Unity scripting
/// </summary>
/// <typeparam name="T"></typeparam>
public class SingletonForScripts<T> : MonoBehaviour where T : Component
{
	/// <summary>
	/// Singleton instance of the class
	/// </summary>
	private static T _instance;

	/// <summary>
	/// Returns the instance of class, creates one if there is not already
	/// </summary>
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				// Reuse a component already in the scene before creating one, so a placed instance
				// with its Inspector settings wins.
				_instance = FindObjectOfType(typeof (T)) as T;
				
				if (_instance == null)
				{
					// Fallback object is hidden and never saved with the scene, so it carries no
					// configured fields.
					var obj = new GameObject {hideFlags = HideFlags.HideAndDontSave};
					_instance = obj.AddComponent(typeof (T)) as T;
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// must call base.Awake() when overriding this method
	/// </summary>
	public virtual void Awake()
	{
		// The first instance to wake keeps the slot; later copies leave it unchanged.
		if (_instance == null)
		{
			_instance = this as T;
		}
	}
}
