using UnityEngine;

//this camera stuff is for the side of the level's camera pan; 
//if we need to work into the back camera for a shutter effect I would do it here
//don't forget to enable and add the script to the camera we will be changing.
public class cameraSidePan: MonoBehaviour{

	public Transform target;
	public float smooth;//smooth is dampening such as follow speed
	
	public void Start(){
		// Overrides any Inspector value.
		smooth=0.05f;//we won't put this attribute int he ini
	}

	//this isn't the main camera nor is it attached; main camera is in the game manager
	public void FixedUpdate(){

		if(!target){
			GameObject g = new GameObject();
			Transform t = g.transform;
			g.name="RoboStandIn";
			t.position=Movement.shipFinalPos;
			target=t;
			g.AddComponent(typeof(BoxCollider));
			g.collider.isTrigger=true;
			g.AddComponent(typeof(Rigidbody));
			g.rigidbody.useGravity=false;
			g.AddComponent("RobotStandInStarCollect");
		}
		//probably don't need this smoothing since this is it's own camera, but if we want it smooth......
		float currentX=Mathf.Lerp(transform.position.x, target.position.x, smooth);
		transform.position=new Vector3(currentX,transform.position.y,transform.position.z);
	}
}
