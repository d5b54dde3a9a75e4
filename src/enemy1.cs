using UnityEngine;
using System.Collections;

//this script is attached to the Flyers and their hazard damages
public class enemy1 : MonoBehaviour {

	public GameObject playerDeathPS;//player destroy particle
	public GameObject playerDeathBitsPS;//player destroy particle2
	public GameObject enemyDeathPS;
	public GameObject enemyDeathStar;
	public float starOffsetX;
	public float starOffsetY;
	public AudioClip spiderHogDeathSound;
	Vector3 spawnStar;
	public bool spiderHuge;

	GameObject robotObj;
	Movement robotObjScript;

	//when the game instantiates the script links the player and the player script; this is a leftover from a chain to the health bar which isnt necessary anymore
	public void Awake () {
		robotObj=GameObject.FindWithTag("Player");
		robotObjScript=(Movement)robotObj.GetComponent(typeof(Movement));

		//this is a check to tell if the kind of spider is the 'Hugo'(larger with altered movements) taking a hollist the entire spider will change
		if (spiderHuge==true){
			// The "Take 001" clip must exist on the animation for Hugo enemies.
			animation["Take 001"].speed=1;
		}

		//this locates the wax star location becfore it pops
		spawnStar=transform.Find("Enemy_StarSpawnNull").position;
		//loops the enemy wings movement
		animation.wrapMode=WrapMode.Loop;
	}

	//this function kills both enemies when the wings hit them or when the player hits
	public IEnumerator OnCollisionEnter (Collision other){

		if(other.gameObject.name=="ExplosionPush"){//if the wings bump into this hazard
			// Destroys this enemy when it's hit by the ExplosionPush object.
			DestroyAndSpawn();
		}
		if(other.gameObject==robotObj){//if the player runs into this hazard
			Movement.shipFinalPos = robotObj.transform.position;
			Destroy(robotObj);
			Instantiate(playerDeathPS, robotObj.transform.position, transform.rotation);
			Instantiate(playerDeathBitsPS, robotObj.transform.position, Quaternion.identity);
			// Needs at least four clips in RoboBumpAudio, since the index runs 0 to 3.
			AudioSource.PlayClipAtPoint(robotObjScript.RoboBumpAudio[Random.Range(0, 4)], transform.position, 1.0f);
		
			yield return new WaitForSeconds(1.5f);
			Application.LoadLevel(Application.loadedLevel);
			// The level reload and end-rotate add happen 1.5 seconds after death.
			Application.LoadLevelAdditive("FE_EndRotate");
		}
	}
	//the destroy script for when the wings hit the hazards ;v;
	public void DestroyAndSpawn(){
		// Destroys the parent when there is one, so the whole rig goes. Destruction is deferred,
		// so the lines below can still read this transform.
		if(transform.parent)
			Destroy(transform.parent.gameObject);
		else
			Destroy(this.gameObject, 0f);	
				
		// Second death effect sits offset by starOffsetX and starOffsetY from the enemy.
		float tempPosX = transform.position.x+starOffsetX;
		float tempPosY= transform.position.y+starOffsetY;
		Vector3 tempPos=new Vector3(tempPosX,tempPosY,transform.position.z);
		spawnStar=transform.Find("Enemy_StarSpawnNull").position;
		Instantiate(enemyDeathPS, transform.position, transform.rotation);//here and below are the particles and a piece of wax for when the player kills the enemies
		Instantiate(enemyDeathPS, tempPos, transform.rotation);
		Instantiate(enemyDeathStar, spawnStar, transform.rotation);
		AudioSource.PlayClipAtPoint(spiderHogDeathSound,transform.position, 1.0f);
	}
}
