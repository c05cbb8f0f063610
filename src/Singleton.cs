using UnityEngine;
using System.Collections;

// instantiate a singleton monobehaviour class.
// In order to ensure persistence between Unity scenes, we need to create a gameobject, parent it to an immortalized object, then add the scripts to this object.
public class Singleton<T> : MonoBehaviour where T : class {
	/// <summary>
	/// Holds the last instance, either one made on first access or one the constructor set.
	/// </summary>
	protected static T _instance;
	
	/// <summary>
	/// Every new component of type T replaces the stored instance, including ones placed in a
	/// scene.
	/// </summary>
	public Singleton () {
		_instance = this as T;
	}

	static Singleton() {}
	
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				// Made on first access on the shared object that survives scene loads, so it lasts
				// for the whole run.
				_instance = SingletonManager.gameObject.AddComponent( typeof (T)) as T;
			}
			return _instance;
		}
	}
	
	/**
	 *  You can pre-instantiate a singleton by calling this.
	 * usage: <Name>.Instantiate();
	 */
	public static void Instantiate()
	{
		_instance = Instance;
	}
	public void ExecuteAfterCoroutine(IEnumerator coroutine, System.Action action)
	{
		StartCoroutine(ExecuteAfterCoroutineActual(coroutine,action));
	}
	
	/// <summary>
	/// Runs action only after coroutine has finished; both run on this component.
	/// </summary>
	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, System.Action action)
	{
		yield return StartCoroutine(coroutine);
		action();
	}
	
}
