/*
 * Kills the Player-tagged object when it enters this trigger. It saves the object's position to
 * Movement.shipFinalPos, destroys it, spawns the death effect where it stood, waits one second and
 * reloads the current level.
 */
using UnityEngine;
using System.Collections;

public class lava : MonoBehaviour
{
	public GameObject playerDeathPS;
	public GameObject enemyDeathPS;
	public GameObject enemyDeathStar; 
	public GameObject robotObject;
	public Transform robotObjectPos;  

	public virtual  void Awake ()
    {  
		robotObject = GameObject.FindWithTag("Player");
		robotObjectPos = robotObject.transform;
    }

	public virtual  IEnumerator OnTriggerEnter (Collider other)
	{
		if(other.gameObject == robotObject)
	    {  
			Movement.shipFinalPos = robotObject.transform.position;
			Destroy(robotObject);
			// Destroy takes effect only at the end of the frame, so the robot's position can still
			// be read here.
			Instantiate(playerDeathPS, robotObject.transform.position, transform.rotation);
			yield return new WaitForSeconds (1.0f);
			Application.LoadLevel(Application.loadedLevel);		
	    }
	}
}
