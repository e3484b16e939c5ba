using UnityEngine;

/// <summary>
/// The scene's one T, found the first time it is asked for and kept. Once applicationIsQuitting is
/// set, Instance gives null, so nothing is looked up while the game shuts down.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (applicationIsQuitting)
			{
				return null;
			}
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<T>();
			}
			return _instance;
		}
	}
}
