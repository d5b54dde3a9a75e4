/*
 * Drives the robot's rigidbody in physics steps. While Fire1 is held, it pushes the body toward
 * the mouse's world point. A transform request, either the A key or a multi-touch drag with the
 * first touch moving, moves the body between depth layers on either side of z = 4 and plays
 * RoboTransform1. Requests are ignored while RobotAnim is animating.
 */
using UnityEngine;

public class movementDRAGSTYLE : MonoBehaviour
{

    public float shipRot = 15f;
    public float shipThrust = 20f;
	public float damping = 4.0f;
	public float smoothTime = 0.5f;
	private Vector3 velocity = Vector3.zero;
    public GameObject RobotAnim;
	public float rotationForce = 25f;
    bool spinIntoScreen;
    bool transformKey;
	public float zoomAmount = 0f;
	
	public float posAdjust = .01f;
	public float speed = .1f;
	public float speedNew = 10;
	public Vector2 destination;
	
// Use this for initialization
	public virtual  void  Start ()
	{

	}
	
	// A key press lasts one frame, so it is kept here until the next physics step takes it.
	public virtual  void  Update ()
	{
		if (Input.GetKeyDown (KeyCode.A))
			transformKey = true;
	}
	
	public virtual  void  FixedUpdate ()
	{
		bool keyA = transformKey;
		// Consumed here so a single press drives only one physics step.
		transformKey = false;
		// Front view raycast - something within 2.5 ahead blocks the push into the screen
		RaycastHit hit;
		spinIntoScreen = !Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, 2.5f);
		
		if (Input.GetButton ("Fire1")) 
		{ 
		    // The depth passed is minus the camera's z. With the camera at negative z, that is its
		    // distance to the z = 0 plane, so the point lands on that plane.
		    destination = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-Camera.main.transform.position.z)); 
		 
		     // Only x and y count, because the subtraction happens on Vector2 values. A target 3
		     // units to the right gives a force of (6, 0, 0).
		     Vector3 relativePosition = (Vector3)(destination - (Vector2)transform.position); 
			    rigidbody.AddRelativeForce(relativePosition * 2); 
			print(relativePosition.sqrMagnitude);   
		}
		
		
		
		
		
  	    if(!RobotAnim.animation.isPlaying)
  	    {
            if(keyA
            || Input.touchCount > 1
            && Input.GetTouch(0).phase == TouchPhase.Moved)            
            {
			// Below z 4, the body is pushed forward by 1400 only when nothing blocks it ahead. The
			// animation plays either way and the step ends.
			if(transform.position.z < 4f)
  	        {
					if (spinIntoScreen == true)
					{
	        			rigidbody.AddRelativeForce(0,0, 1400);
	        			RobotAnim.animation.Play("RoboTransform1");
					}
  	                   

						if (spinIntoScreen == false)
						{
							RobotAnim.animation.Play("RoboTransform1");
						}
						
                        return;
  	            }
            }

            // Without the A key, only a multi-touch whose first touch is moving gets past these
            // returns, matching the condition tested above.
            if (!keyA) 
            {
                if (Input.touchCount <= 1) 
                {
                    return;
                }

                if (Input.GetTouch(0).phase != TouchPhase.Moved) 
                {
                    return;
                }
            }

            // Above z 4, the request pushes the body back by 1400. At exactly z = 4 neither branch
            // acts, so the request has no effect.
            if(transform.position.z > 4f)
            {
                rigidbody.AddRelativeForce(0,0,-1400);
                        	RobotAnim.animation.Play("RoboTransform1");
			}
			}					
  	}
	
}
