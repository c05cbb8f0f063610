/*
 * Each collision of this object's particles with an object tagged "particle" adds one rescue step
 * through the SceneController registered in GameController.
 */
using UnityEngine;

public class WaterParticleCollision : MonoBehaviour {
	public SceneController cont ;
	// Use this for initialization
	void Start () {
		cont = Singleton<GameController>.Instance.sceneContoller;
	}
	void OnParticleCollision( GameObject other )
	{
		if( other.tag.Equals( "particle" ) )
		{
			Debug.Log("collided fire");
			cont.incrementRescued ();
		}
	}
}
