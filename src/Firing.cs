/*
 * Fires a shot from the F key or a UI button. A shot plays a sound when sound is on, casts a ray
 * through the crosshair object's screen position and, on an ENEMY hit, applies damage and attaches
 * a short-lived blood image. The crosshair is projected with stillCam while the ray is built from
 * Camera.main. A muzzle flash image shows for 0.1 seconds per shot.
 */
using UnityEngine;
using System.Collections;

public class Firing : MonoBehaviour {
	#region Public Variable
	public GameObject circleGameObj;
	public GameObject mazzleImg;
	public Camera stillCam;
	public AudioClip fireClip;
	public GameObject enemyblood;
	
	#endregion
	
	#region Private Variable
	private Vector3 firePos;
	private int EnemyDemageRate=50;
	#endregion
	
	#region Default Methods
	
	// Use this for initialization
	void Start () {
		firePos = stillCam.WorldToScreenPoint(circleGameObj.transform.position);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.F))
		{
			shoot();
			MazzleImg_Enable ();
		}
	}
	
	#endregion
	
	#region Private Methods
	
	void shoot()
	{	

		if(Constants.isSoundOn())
		{
			audio.PlayOneShot(fireClip,1f);
			print("^^^^^^^^^^^^^^^^^^");
		}

		
		// Recomputed on every shot, so the ray follows the crosshair's current position rather
		// than the one cached in Start.
		firePos = stillCam.WorldToScreenPoint(circleGameObj.transform.position);


		RaycastHit hit;
		Ray ray =   Camera.main.ScreenPointToRay(firePos);
		// Ignores hits beyond 1500 units, and only colliders tagged ENEMY take the fixed 50 damage
		// and get blood.
		if( Physics.Raycast(ray.origin, ray.direction * 1500, out hit , 1500) ) {
			if(hit.collider.tag.Equals("ENEMY")) {	
				hit.collider.gameObject.GetComponent<CharacterMovement>().Update_EnemyHealth(EnemyDemageRate,hit.collider.gameObject);
				EnemyBloodInit(hit.collider.gameObject.transform.localPosition,hit.collider.gameObject.transform);
			}
		}
	}

	// Initialize Blood on the hit Enemy by instantiate
	void EnemyBloodInit(Vector3 hitenemy,Transform hit) {

		// Parents the blood to the hit enemy at a fixed local offset, with depth one above the
		// enemy sprite so it draws on top.
		GameObject _bloodObj = Instantiate (enemyblood, transform.position, transform.rotation) as GameObject;
		_bloodObj.transform.parent = hit;
		_bloodObj.transform.localScale = Vector3.one;
		_bloodObj.transform.localPosition = new Vector3(-26f,0,0f);
		_bloodObj.GetComponent<UITexture>().depth = hit.gameObject.GetComponent<UISprite>().depth + 1;
		print("Boold "+hitenemy);
		StartCoroutine(DisableBloodImg(_bloodObj));
	}
	
	/// <summary>
	/// Removes the blood after one second, and the null check covers blood already destroyed, for
	/// example together with its enemy.
	/// </summary>
	IEnumerator DisableBloodImg(GameObject enemyBlood)
	{
		yield return new WaitForSeconds(1.0f);
		if(enemyBlood.gameObject != null)
		{
			Destroy(enemyBlood);
		}
		StopCoroutine("DisableBloodImg");
	}			

	/// <summary>
	/// Does the same as the F key, for a UI button.
	/// </summary>
	public void Fire_Btn_Pressed(){
				shoot ();
				MazzleImg_Enable ();
		}

	
	#region Mazzle Image
	
	/// <summary>
	/// Resets the scale before each flash, and the Invoke hides it 0.1 seconds later.
	/// </summary>
	void MazzleImg_Enable(){
		mazzleImg.transform.localScale=new Vector3(0.0002269459f,0.0002269459f,0.0002269459f);
		mazzleImg.SetActive (true);
		Invoke ("MazzleImg_Disable",0.1f);
	}

	void MazzleImg_Disable(){
		mazzleImg.SetActive (false);
	}
	#endregion
	
	#endregion
}
