using UnityEngine;

//the temporary coin collector that cameraRotate and cameraSidePan add to the RoboStandIn target once the robot is gone
//stars fly to the stand-in, so they are counted here as coinScript counts them on the player
public class RobotStandInStarCollect : MonoBehaviour {

	public void OnTriggerEnter(Collider coinCollision){
		if(coinCollision.GetComponent(typeof(coinScript))){
			Destroy(coinCollision.gameObject);
			sceneManager.starsCollected++;
		}
	}
}
