/*
 * Holds a level's opening camera pose, helicopter target and time limit in minutes, and switches
 * its particle systems off stage by stage as SceneController reports rescue progress.
 */
using UnityEngine;

public class LevelMetaGamePlay : MonoBehaviour {

	public Transform firstcamTransform;
	public Transform target;
	public ParticleSystem[] particles;
	public float levelTime = 5;
	void Start () {
	
	}
	
	/// <summary>
	/// Turn 1 stops particle 0 and starts 1, turn 2 swaps 1 for 2, and turn 3 stops 2; any other
	/// value does nothing.
	/// </summary>
	public void Reduce(int turn)
	{
		if(turn==1)
		{
			particles[0].loop = false;
			particles[0].enableEmission = false;

			particles[1].enableEmission =true;
			particles[1].gameObject.SetActive(true);
		}else if(turn==2)
		{
			particles[1].enableEmission = false;
			
			particles[2].enableEmission =true;
			particles[2].gameObject.SetActive(true);
		}else if(turn==3)
		{
			particles[2].enableEmission = false;
		}
	}
}
