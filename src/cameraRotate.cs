using UnityEngine;

/// <summary>
/// Follows the robot from behind, and switches to a side framing when the nearest event target is
/// within eventDistance.
/// </summary>
public class cameraRotate: MonoBehaviour{

	public Transform target;
	public float smoothTime=0.5f;
	private Vector3 velocity = Vector3.zero;	// for smoothDamp
	public float damping=6.0f;
	public bool smooth=true;
	public float camDistance=-14;
	private Transform eventTargets;
	public Transform[] eventTargetsArr;
	public float[] distanceValuesArr;
	private float tempDistValue;
	private int tempArrLocation;
	public float eventDistance=20;


	//this stuff runs the camera's movements in the game, both behind the robot and to the side in the end-game scenario
	//we can store event target locations in here too so the user doesn't watch all the level anymore and the whole camera system is centralized

	public void Start(){
		// Only runs if the array is set; distanceValuesArr must be at least as long as
		// eventTargetsArr or EventArrayDelay throws.
		if(eventTargetsArr!=null)
			InvokeRepeating("EventArrayDelay",0f,1.5f);
	}

	//this is the bare bones camera function; anything we need to track is inside here so that the camera is dynamic in every level
	public void FixedUpdate(){
		// Reset every physics step before the next nearest-target search; any target 50 or more
		// units away is never chosen.
		tempDistValue=50;
		// if no target is set, we make a new one and set it to the players current location
		if(!target){
			GameObject g = new GameObject();//make a new object and fetch it's transform
			Transform t = g.transform;
			g.name="RoboStandIn";
			t.position=Movement.shipFinalPos;//set its transform to the ship's last location
			target=t;//set a Generic target
			g.AddComponent(typeof(BoxCollider));//add a boxcollider to the generic target
			g.collider.isTrigger=true;
			g.AddComponent(typeof(Rigidbody));//add a rigidbody to the generic target
			g.rigidbody.useGravity=false;
			g.AddComponent("RobotStandInStarCollect");//add the temporary coin collector script
		}
		//remember this variable (eventTargets) is only a Transform at this point, not a gameobject so
		//I reflect the below on the array;which is a gameobject(farther below) and way more useful
		if(!eventTargets)
			cameraMotion();
		else if(eventTargets){
			// Only XY distance is compared; depth is ignored.
			float checkDist=Vector2.Distance(eventTargets.position,target.position);//this checks the disatnce from the camera's target

			if(checkDist>eventDistance)
				cameraMotion();
			//this checks if the distance isn't greater than the distance away from the target required and executes the side camera motion
			else if(!(checkDist>=eventDistance)){
				smooth=false;
				// The camera aims at the midpoint between robot and event target, raised by 0.5,
				// at the event target's Z. For example, robot x 0 and target x 10 put the camera
				// near x 5.
				Vector3 destination = new Vector3(eventTargets.position.x,eventTargets.position.y,0)-target.position;
			  	destination *= 0.5f;
			  	destination = target.position + destination+new Vector3(0,0.5f,0);
			  	destination.z = eventTargetsArr[tempArrLocation].position.z;
				// Doubled smooth time makes the side move slower than the follow move.
				transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, smoothTime*2);
			} 
		}
		
		//rotate to look at my target
		if(target)
		{
			if(smooth){
				Quaternion t = Quaternion.LookRotation(target.position-transform.position);//the offset
				transform.rotation = Quaternion.Slerp(transform.rotation, t, Time.deltaTime * damping);//track the target at a floaty speed 
			}
			else
				transform.rotation=Quaternion.Slerp (transform.rotation, Quaternion.identity, Time.deltaTime * damping*0.1f);
		} 
	}

	//These event scenarios are smoothdamp below vector3 Vel=Vector3.zero;
	//this scenario is the classic follow behind the target, used when no event target is close
	public void cameraMotion(){
		smooth=true;//set the boolean for the rotation script turns to true
		// With the default camDistance of -14, the camera sits 14 units behind the target and 0.5
		// above it.
		Vector3 destination = target.position + new Vector3(0, 0.5f,camDistance);
		transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, smoothTime);
	}

	public void EventArrayDelay(){
		//parse through the array values and get the missing array spaces checked constantly outside the Fixed Update function
		for(int i=0 ; i<eventTargetsArr.Length ; i++){
			distanceValuesArr[i]=Vector2.Distance(eventTargetsArr[i].position,target.position);
		}
		//parse the array again and group the lowest values together
		for(int i=0 ; i<eventTargetsArr.Length ; i++){
			// tempDistValue only drops until FixedUpdate resets it to 50, so this picks the
			// nearest target within the cutoff; once chosen, eventTargets stays even after every
			// target moves out of range.
			if(distanceValuesArr[i]<tempDistValue){
				tempDistValue=distanceValuesArr[i];
				tempArrLocation=i;
				eventTargets=eventTargetsArr[i];//these will be checked in a different function
			}
		}
	}
}
