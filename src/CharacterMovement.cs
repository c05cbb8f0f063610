using UnityEngine;

/// <summary>
/// One enemy: walks to its attach place, then hits the player every hitInterval seconds until it
/// dies.
/// </summary>
public class CharacterMovement : MonoBehaviour {
	
	#region Public Variable
	public Transform target;
	public float speed = 100f;
	public float hitInterval = 1f;
	#endregion
	
	#region Private Variable
	private int health = 100;
	private bool attached;
	#endregion
	
	#region Default Methods
	
	void Update () {
		if(attached)
			return;
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed*Time.deltaTime);
		if((target.position - transform.position).magnitude < 0.01f)
		{
			attached = true;
			InvokeRepeating("HitPlayer",0f,hitInterval);
		}
	}
	
	#endregion
	
	#region Public Methods
	
	/// <summary>
	/// Takes damage from this enemy's health and shows what is left on its slider; at 0 or less the
	/// blood explosion takes its place.
	/// </summary>
	public void Update_EnemyHealth(int damage, GameObject enemy)
	{
		health = health - damage;
		enemy.transform.FindChild("Slider").GetComponent<UISlider>().sliderValue = health/100f;
		if(health <= 0)
		{
			GameObject _explosion = Instantiate (Ref_Controller.Instance.enemyController.bloodExplosion, enemy.transform.position, Quaternion.identity) as GameObject;
			_explosion.transform.parent = enemy.transform.parent;
			Destroy(enemy);
		}
	}
	
	#endregion
	
	#region Private Methods
	
	void HitPlayer()
	{
		FindObjectOfType<PlayerController>().PlayerHealth();
	}
	
	#endregion
}
