using UnityEngine;
using System.Collections;

public class circularSaw : MonoBehaviour {
	
	// this script when placed on the saw-hazard collides when the player collides at a smaller size than the indicated number
	// and destroys the ship, bringing it back to the last location
	// it calls the asset deathEffect01PS 
	// it is currenly functioning at the End-Game rotation
	// the ship will reload, as if after blacking out

	GameObject robotObject;
	public GameObject playerDeathPS;
	public GameObject playerDeathBitsPS;
	GameObject robotObj;
	Movement robotObjScript;

	public void Awake(){
		// Needs a Player-tagged object holding Movement to exist at Awake.
		robotObj=GameObject.FindWithTag("Player");
		robotObjScript=(Movement)robotObj.GetComponent(typeof(Movement));
	}

	public IEnumerator OnCollisionEnter (Collision other){

		if(other.gameObject==robotObj){
			// Only kills while the robot's X scale is under 2.
			if(other.gameObject.transform.localScale.x<2){//this is a universalize this is a xScale being 'one dimensionalized'
			Movement.shipFinalPos = robotObj.transform.position;
			Destroy(robotObj);//destroy the player
			// Destroy takes effect at the end of the frame, so the transform can still be read
			// here.
			Instantiate(playerDeathPS, robotObj.transform.position, Quaternion.identity);
			Instantiate(playerDeathBitsPS, robotObj.transform.position, Quaternion.identity);
			// Random.Range with int bounds excludes the top, picking 0 to 3; RoboBumpAudio needs
			// at least four clips.
			AudioSource.PlayClipAtPoint(robotObjScript.RoboBumpAudio[Random.Range(0, 4)], transform.position, 1.0f);
		
							yield return new WaitForSeconds(1.5f);
							Application.LoadLevel(Application.loadedLevel);
						// Adds the end-rotate scene on top of the reloaded level.
						Application.LoadLevelAdditive("FE_EndRotate");
			}
		}
	}
}		
