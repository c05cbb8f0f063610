/*
 * Creates, on first use, a single GameObject that is kept across scene loads; Singleton adds its
 * components to this object.
 */
using UnityEngine;

public class SingletonManager
{
	private static GameObject _gameObject = null;
	public static GameObject gameObject
	{ 
		get
		{
			if (_gameObject ==null)
			{
				_gameObject = new GameObject("-SingletonManager");
				GameObject.DontDestroyOnLoad(_gameObject);
			}
			return _gameObject;
		}
	}
}
