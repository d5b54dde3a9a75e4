/*
 * Crushes what hits it. The Player-tagged object dies unless its x scale is at least 2; on death
 * its position is saved to Movement.shipFinalPos, a death effect spawns, and the level reloads
 * after one second. A Crate-tagged object is destroyed and replaced by the crate effect.
 */
using UnityEngine;
using System.Collections;

public class stomper : MonoBehaviour
{
	GameObject robotObject;
	public ParticleSystem playerDeathPS;
	public ParticleSystem crateDeathPS;
	
	public virtual  void Awake ()
    {  
		robotObject = GameObject.FindWithTag("Player");
    }
	
	public virtual  IEnumerator OnCollisionEnter (Collision other)
	{
	    if(other.gameObject == robotObject)
	    {
	        // An x scale of 2 or more makes the robot immune, and the collision then does nothing.
	        if (!(other.gameObject.transform.localScale.x >= 2))
	        {
				Movement.shipFinalPos = robotObject.transform.position;
				Destroy(robotObject);
				Instantiate(playerDeathPS, robotObject.transform.position, transform.rotation);
        		yield return new WaitForSeconds (1.0f);
				Application.LoadLevel(Application.loadedLevel);
	        }    
	    }
	        
	    else if (other.gameObject.tag == "Crate")
	    {
	        Instantiate(crateDeathPS, other.gameObject.transform.position, transform.rotation);
	        Destroy(other.gameObject);
	    }
	}
}
