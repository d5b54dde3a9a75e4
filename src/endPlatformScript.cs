using UnityEngine;
using System.Collections;

public class endPlatformScript : MonoBehaviour {
	public float platColorBlend = 1;
	public Color platColorOne = new Color(0f,.83f,1f);
	public Color platColorTwo = new Color(0f,.39f,.75f);
	GameObject robotObj;
	public GameObject endPoof;
	public GameObject delGameGUI;
	
	public AudioClip levelEndAudio;//we'll put the little fireworks ssss bummm sound on the confetti or this

	public void Awake(){
		robotObj=GameObject.FindWithTag("Player");
	}

	//additive level ends, disasters, and tear dowm and corrals happen here
	//new levels can be called from here too, but it makes more sence doing it on the next level script
	public void Start() {
		// Overrides any Inspector colors with the defaults.
		platColorOne = new Color (0f,.83f,1f);
		platColorTwo = new Color (0f,.39f,.75f);

		StartCoroutine(FindGUI());
	}
	//wait proctection cheank incase copy-paste is required for any reason
	public IEnumerator FindGUI(){
		// Waits three seconds for the in-game GUI with tag IGgui to exist before looking it up; a
		// hit earlier than that finds no GUI to remove.
		yield return new WaitForSeconds(3f);
		delGameGUI= GameObject.FindWithTag("IGgui");
	}
	
	public void Update () {
	}
	
	//when the robot collides on this transition point, the game reads the ui and plays it (on the camera), in essence this is the menu
	//the robot continues to fly through the scene, and after being carried different a ways in different demensions into a static end point, explodes
	public void OnCollisionEnter(Collision spaceship){
		if(spaceship.gameObject.tag=="Player"){
			Application.LoadLevelAdditive("BRIROVEL_guiLevelCleared");
			Movement.shipFinalPos = robotObj.transform.position;
			audio.PlayOneShot(levelEndAudio, 1f);
			Destroy(delGameGUI);
			Instantiate(endPoof,Movement.shipFinalPos,transform.rotation);
			Destroy(robotObj);
			// Removes only this script so the level-clear sequence fires once.
			Destroy(this);
		}
	}
}
