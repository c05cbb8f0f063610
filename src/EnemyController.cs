/*
 * Spawns enemies on a repeating timer. The spawn count is copied from the static TotalEnemyLive in
 * Start, and the interval in seconds comes from the static EnemyGenerateSpeed. Awake gathers the
 * spawn and attack points by tag. Each spawn picks its prefab by mission and level, is parented
 * under this object, gets a draw depth one lower than the last, and receives a start position and
 * a movement target. The first five spawns use the left-side points and later ones use the
 * right-side points.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {
	#region Public Variable
	public GameObject[] enemy_array;
	public static int EnemyGenerateSpeed;
	public GameObject bloodExplosion;
	#endregion
	#region Private Variable
	private GameObject enemy_prefab;
	public static int TotalEnemyLive;

	private GameObject[] EnemyOnLeftAttachPos;
	private GameObject[] EnemyOnRightAttachPos;
	private GameObject[] EnemyLeftPos;
	private GameObject[] EnemyRightPos;
	
	private int counter = 0;
	private int TotalEnemy;
	private int DepthCounter;
	
	#endregion


	#region Default Methods

	private void Awake() {


		// Makes this spawner reachable as Ref_Controller.Instance.enemyController.
		Ref_Controller.Instance.enemyController = this;

		// Store all Enemy LeftSide Position
		EnemyOnLeftAttachPos = GameObject.FindGameObjectsWithTag ("EnemyOnLeftAttach");
		// Store all Enemy RightSide Position
		EnemyOnRightAttachPos = GameObject.FindGameObjectsWithTag ("EnemyOnRightAttach");
		// Store all LeftSide EnemySart Position
		EnemyLeftPos = GameObject.FindGameObjectsWithTag ("EnemyLeft");
		// Store all RightSide EnemySart Position
		EnemyRightPos = GameObject.FindGameObjectsWithTag ("EnemyRight");
				
	}

	// Use this for initialization
	private void Start () {
		DepthCounter = 15;
		// Snapshot of the static count, so changing TotalEnemyLive after Start does not change how
		// many enemies spawn.
		TotalEnemy = TotalEnemyLive;
		// Calls EnemyIntialize with no delay and then every EnemyGenerateSpeed seconds until it
		// cancels itself.
		InvokeRepeating("EnemyIntialize",0f,EnemyGenerateSpeed);

		CharacterSelection();
		
	}

	private bool charSelection = true;
	/// <summary>
	/// Alternates between two prefabs picked by mission and level band (up to 5, 6-10, 11-15), and
	/// every call flips charSelection, including the call from Start. Mission 1 uses the index
	/// pairs 0/1, 2/3 and 4/5, and any other mission uses 6/1, 5/3 and 2/5. Above level 15 no
	/// branch matches, so enemy_prefab keeps its previous value, which is null if none was ever
	/// set.
	/// </summary>
	void CharacterSelection()
	{
		if(GameController.Instance.SelectedMission == 1)
		{
			if(GameController.Instance.SelectedLevel <= 5)
			{
				if(charSelection)
				{
					enemy_prefab = enemy_array[0];
					charSelection = false;
				}
				else
				{
					enemy_prefab = enemy_array[1];
					charSelection = true;
				}
			}
			else if(GameController.Instance.SelectedLevel > 5 && GameController.Instance.SelectedLevel <= 10)
			{
				if(charSelection)
				{
					enemy_prefab = enemy_array[2];
					charSelection = false;
				}
				else
				{
					enemy_prefab = enemy_array[3];
					charSelection = true;
				}
			}
			else if(GameController.Instance.SelectedLevel > 10 && GameController.Instance.SelectedLevel <= 15)
			{
				if(charSelection)
				{
					enemy_prefab = enemy_array[4];
					charSelection = false;
				}
				else
				{
					enemy_prefab = enemy_array[5];
					charSelection = true;
				}
			}
		}
		else
		{
			if(GameController.Instance.SelectedLevel <= 5)
			{
				if(charSelection)
				{
					enemy_prefab = enemy_array[6];
					charSelection = false;
				}
				else
				{
					enemy_prefab = enemy_array[1];
					charSelection = true;
				}
			}
			else if(GameController.Instance.SelectedLevel > 5 && GameController.Instance.SelectedLevel <= 10)
			{
				if(charSelection)
				{
					enemy_prefab = enemy_array[5];
					charSelection = false;
				}
				else
				{
					enemy_prefab = enemy_array[3];
					charSelection = true;
				}
			}
			else if(GameController.Instance.SelectedLevel > 10 && GameController.Instance.SelectedLevel <= 15)
			{
				if(charSelection)
				{
					enemy_prefab = enemy_array[2];
					charSelection = false;
				}
				else
				{
					enemy_prefab = enemy_array[5];
					charSelection = true;
				}
			}
		}
	}

	
	#endregion
	
	
	#region Private Methods


	// Initialize Enemy at Position by instantiate
	private void EnemyIntialize() {
		// Spawning stops once TotalEnemy calls have spawned, and counter still increases on the
		// call that cancels.
		if (counter < TotalEnemy) {
			
			// Picks this tick's prefab just before it is instantiated.
			CharacterSelection();
		
			GameObject _enemy = Instantiate (enemy_prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			// Setting the parent keeps the world scale, so the local scale is reset to one
			// afterwards.
			_enemy.transform.parent = transform;
			_enemy.transform.localScale = Vector3.one;
			_enemy.GetComponent<UISprite>().depth = DepthCounter;
			// Each spawn lowers the depth by one, so the third enemy gets 13 and draws behind the
			// first two.
			DepthCounter=DepthCounter-1;
			// Spawns 0-4 use the left spawn and attack points at the same index, so at least five
			// objects with each left tag must exist.
			if ( counter < 5 ) {
				_enemy.GetComponent<CharacterMovement>().target = EnemyOnLeftAttachPos[counter].transform;
				_enemy.transform.localPosition = EnemyLeftPos[counter].transform.localPosition;
				_enemy.GetComponent<UISpriteAnimation>().namePrefix = "left";
				// Mirrors the sprite for the left side, then gives the health Slider child its own
				// scale and position so it is laid out for the flipped parent.
				_enemy.transform.localScale=new Vector3(-1f, 1f, 1f);
				_enemy.transform.FindChild("Slider").transform.localScale=new Vector3 (-0.3049866f,0.505901f,2.044727f);
				_enemy.transform.FindChild("Slider").transform.localPosition=new Vector3 (0, 80f, 2.526032f);
			}
			else if ( counter > 4 ) {
				// Spawns from index 5 on use the right-side arrays at counter minus 5, so the
				// seventh spawn (counter 6) uses index 1.
				_enemy.GetComponent<CharacterMovement>().target = EnemyOnRightAttachPos[counter-5].transform;
				_enemy.transform.localPosition = EnemyRightPos[counter-5].transform.localPosition;		
				_enemy.GetComponent<UISpriteAnimation>().namePrefix = "left";
			}
		}
		else {
			// Stops every pending Invoke on this component, which ends the spawn loop.
			CancelInvoke();
		}
		counter++;
		print("EnemyIntialize " + counter);
	}
	
	#endregion
}
