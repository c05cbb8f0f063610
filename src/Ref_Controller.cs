using UnityEngine;

/// <summary>
/// Filled by EnemyController.Awake; it reads null before that runs.
/// </summary>
public class Ref_Controller : Singleton< Ref_Controller> {
	
	#region Public Variable
	
	public EnemyController enemyController;
	
	
	#endregion
	
	#region Default Method
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	#endregion
	
	
}
