/*
 * Scripts the helicopter's crash. AddForce pushes the body every frame, detaches the rotor after 3
 * s, hides both rotors after 4 s, and schedules game over at 10 s. Hitting an object tagged Ground
 * plays a blast and schedules game over 4.3 s later; whichever timer fires first ends the game.
 */
using UnityEngine;

public class RandomForce : MonoBehaviour 
{
	private float startTime;
	private bool addForce;
	private bool gameOver;
	public GameObject rotor;
	public GameObject rotor2;
	public GameObject destroyerParticle;
	public GameObject fireParticle;
	public AudioClip blast;
	void Start () {
	
	}
	
	void OnEnable()
	{
	}

	void AddForce()
	{	
		addForce = true;
		startTime = Time.time;
		Invoke("removeRotor",3);
		Invoke("deleteRotor",4);
		Invoke("GameOver",10);
		Singleton<GameController>.Instance.sceneContoller.hideGameOverControls();
	}
	void removeRotor(){
		rotor.transform.parent = null;
		fireParticle.SetActive(true);
		destroyerParticle.SetActive(true);
	}
	void deleteRotor(){
		rotor.SetActive(false);
		rotor2.SetActive(false);
	}

	void Update () 
	{

		if(!addForce)
			return;
		// Force keeps applying for 15 s after AddForce unless a ground hit clears addForce first.
		if(Time.time - startTime < 15)
		{
			rigidbody.AddRelativeForce(5,-10,7);
		}
	}
	void OnCollisionEnter(Collision collision)
	{
		if(addForce && collision.gameObject.tag =="Ground")
		{
			audio.PlayOneShot(blast,0.4f);
			Invoke("GameOver",4.3f);
			addForce = false;
		}
	}

	void GameOver()
	{
		// This guard means the ground-hit timer and the 10 s timer report game over only once.
		// CancelInvoke then drops any call still pending.
		if(gameOver)
			return;
		gameOver = true;
		CancelInvoke("GameOver");
		Singleton<GameController>.Instance.sceneContoller.GameOver();
	}
}
