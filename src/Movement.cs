/*
 * Drives a physics-based robot. FixedUpdate applies thrust while Fire1 or space is held, plus roll
 * torque from device tilt or the arrow keys. Update turns swipes or the A/Z keys into jolts along
 * local z, gated by forward and backward raycasts, and runs the thruster volume fades. LateUpdate
 * clamps world z to 0–8, tints the cloak by depth and applies vol to the AudioSource each frame.
 * Triggers handle pickups that change mass and scale and water that changes drag, and hard
 * collisions show hurt eyes and a rate-limited bump sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Movement : MonoBehaviour {
	
	public float shipRot = 15.0f; //15
	public float shipThrust = 20.0f; //20
	static public float shipFuelTotal = 100.0f;
	static public float shipFuelCurrent = 100.0f;
	private float shipFuelRate = 5.0f;
	
	static public Vector3 shipFinalPos;
	
	public int starsCollected = 0;
	public GameObject RobotAnim;
	public GameObject roboCloakColA;
	public GameObject roboCloakColB;
	
	public bool waterBody = false;
	public GameObject WaterSplashPS;
	
	//Eye animations
	public GameObject robotHead;
	public GameObject robotFootL;
	public GameObject robotFootR;
	public GameObject eyesStandard;
	public GameObject eyesHappy;
	public GameObject eyesOuch;

	public float rotationForce = 25.0f;

	/// <summary>
	/// Set every frame to true when nothing lies within 2.5 units along local forward; a forward
	/// swipe only pushes when it is true.
	/// </summary>
	private bool spinIntoScreen = false; //raycast variable
	/// <summary>
	/// Set every frame to true when something lies within 2.5 units behind, along local -forward.
	/// </summary>
	private bool blockedView = false;

	//Audio in Controller
	public AudioClip[] thrusterStartAudio;
	public AudioClip thrusterAudio;
	public AudioClip[] thrusterEndAudio;
	public AudioClip eatCake;
	public AudioClip drinkBottle;
	public AudioClip eatPill;
	public bool thrusterStartBool = false;
	public float audioPitchAccel = 50;
	public AudioClip thrustBubblesAudio;
	public AudioClip splashRobotAudio;
	
	public AudioClip spinInto;
	public AudioClip spinOut;
	
	public AudioClip[] RoboBumpAudio;
	public AudioClip[] RoboDeathAudio;
	
	public float fadeOutTime = 1.0f;
	public float fadeInTime = 1.0f;
	public bool jetAudioFadeOut = false;
	public bool jetAudioFadeIn = false;
	public float vol = 0.5f;
	/// <summary>
	/// Cleared when a bump sound starts and restored 0.7 s later by BumpAudio, so bumps within that
	/// window make no sound.
	/// </summary>
	private bool bumpActive = true;
	
	//resolution adjust
	public float scrnHeight; // measure how high the back screen is
	/// <summary>
	/// The threshold is in pixels of touch movement per frame; for example, a 1080-pixel-tall
	/// screen gives 36.
	/// </summary>
	public float zoomResAdjust;// formular to give us a fixed distance in which to swipe on the screen

	public virtual void Start() {

		audio.clip = thrusterAudio;

		scrnHeight = Screen.height;
		zoomResAdjust = ((scrnHeight)/30);
		thrusterStartBool = true;
		
		eyesOuch.active = false;
		eyesHappy.active = false;
		eyesStandard.active = true;
	}
	
	public virtual void Update() {
		
		//eyes anims
		if (transform.eulerAngles.z > 10 && transform.eulerAngles.z < 40) {
			robotHead.animation.Blend("RR_HeadTilt_L", 1.0f, 0.3f);
			robotHead.animation.Blend("RR_HeadTilt_R", 0f, 0.3f);
		}
		else if (transform.eulerAngles.z > 322 && transform.eulerAngles.z < 350) {
			robotHead.animation.Blend("RR_HeadTilt_R", 1.0f, 0.3f);
			robotHead.animation.Blend("RR_HeadTilt_L", 0f, 0.3f);
		}
		
		//Front view raycast - checks if there's something blocking the rotational play
		var fwd = transform.TransformDirection (Vector3.forward) * 2.5f;
		Debug.DrawRay (transform.position, fwd, Color.red);
		RaycastHit hit;
		// The 2.5 max distance limits the hit test, so only obstacles that close block a push
		// toward the screen.
		if (Physics.Raycast (transform.position, fwd, out hit, 2.5f)) {
			spinIntoScreen = false;
		}
		else {
			spinIntoScreen = true;
		}
		
		//Back view raycast - checks if there's something blocking the rotational play
		var back = transform.TransformDirection (Vector3.forward) * 2.5f;
		Debug.DrawRay (transform.position, -back, Color.green);
		RaycastHit hitB;
		if (Physics.Raycast (transform.position, -back, out hitB, 2.5f)) {
			blockedView = true;
		}
		else {
			blockedView = false;
		}
		
		// Only single-finger touches count. deltaPosition is movement since the last frame, so
		// only a fast swipe passes the threshold.
		if (Input.touchCount == 1) {
			Vector2 touchDelta;
			touchDelta = Input.GetTouch(0).deltaPosition;

			// Swipes are ignored while RobotAnim is still animating, so one swipe gives one jolt.
			if (!RobotAnim.animation.isPlaying) {
				// A positive x or y past the threshold counts as inward and is checked first. A
				// diagonal with y up and x left therefore still goes inward. If the path is
				// blocked, only the animation plays.
				if ((touchDelta.y > zoomResAdjust) || (touchDelta.x > zoomResAdjust)) {
					if (spinIntoScreen == true) {
						rigidbody.AddRelativeForce(0,0,1000); //add a little jolt of force to make motion more satisfying
						RobotAnim.animation.Play("RoboTransform1");
						AudioSource.PlayClipAtPoint(spinInto, transform.position, 1.0f);
					}
					else if (spinIntoScreen == false) {
						RobotAnim.animation.Play("RoboTransform1"); 
					}
				}
				else if ((touchDelta.y < -zoomResAdjust) || (touchDelta.x < -zoomResAdjust)) {
					rigidbody.AddRelativeForce(0,0,-1000); //add a little jolt of force to make motion more satisfying
					RobotAnim.animation.Play("RoboTransform1"); 
					AudioSource.PlayClipAtPoint(spinOut, transform.position, 1.0f);
				}
			}
		}
		
		if (!RobotAnim.animation.isPlaying) {
			// Keys A and Z mirror the inward and outward swipes.
			if (Input.GetKeyDown(KeyCode.A) == true) {
				if (spinIntoScreen == true) {
					rigidbody.AddRelativeForce(0,0,1000); //add a little jolt of force to make motion more satisfying
					RobotAnim.animation.Play("RoboTransform1");
					AudioSource.PlayClipAtPoint(spinInto, transform.position, 1.0f);
				}
				else if (spinIntoScreen == false) {
					RobotAnim.animation.Play("RoboTransform1"); 
				}
			}
			else if (Input.GetKeyDown(KeyCode.Z) == true) {
				rigidbody.AddRelativeForce(0,0,-1000); //add a little jolt of force to make motion more satisfying
				RobotAnim.animation.Play("RoboTransform1");
				// When z is at or below 0.1, LateUpdate holds the robot at z = 0, so the outward
				// sound is skipped there.
				if (transform.position.z > 0.1f) {
					AudioSource.PlayClipAtPoint(spinOut, transform.position, 1.0f);
				}
			}
		}
		
		//audio fade out
		if (jetAudioFadeOut == true) {
			// The clamp caps vol at 0.3, so a fade starting from 1.0 drops to 0.3 at once. With
			// fadeOutTime 1, it then takes about 0.2 s to fall below 0.1 and stop the clip.
			vol -= Time.deltaTime / fadeOutTime;
			vol = Mathf.Clamp (vol, 0.0f, 0.3f); //volume, 0, maxvolume
			audio.volume = vol;
			jetAudioFadeIn = false;
			if (vol < 0.1f) {
				audio.Stop();
				jetAudioFadeOut = false;
			}
		}
		
		//audio fade In
		if (jetAudioFadeIn == true) {
			// Fade-in has no end of its own; it stays on while thrust is held and is switched off
			// only by a fade-out.
			vol += Time.deltaTime / fadeInTime;
			vol = Mathf.Clamp (vol, 0.0f, 1.0f); //volume, 0, maxvolume
			audio.volume = vol;
		}
		
		//Booster end anim reset and force reset
		if (Input.GetButtonUp("Fire1") || Input.GetKeyUp("space")) {
			// Releases are ignored while the time scale is 0.1 or less.
			if (Time.timeScale>0.1f) {

			jetAudioFadeOut = true;
			// Stopping first matters because PlayRandomEndThrust returns early while this
			// AudioSource is playing.
			audio.Stop();
			PlayRandomEndThrust();
			// Re-arming here lets the next press play a start clip.
			thrusterStartBool = true;
			
			robotFootL.animation["RR_FootL_Push"].speed = 0.5f;
			robotFootR.animation["RR_FootR_Push"].speed = 0.5f;
			}
		}
	}
	
	public virtual void FixedUpdate() {
	
		//thruster
		if (Input.GetButton("Fire1") || Input.GetKey("space")) {
			rigidbody.AddRelativeForce(0,shipThrust,0);
			// For example, a squared speed of 10 with audioPitchAccel 50 gives pitch 1.2. Pitch
			// reaches the 1.5 cap at a squared speed of 25.
			var audioPitch = 1f + (rigidbody.velocity.sqrMagnitude / audioPitchAccel);
			audio.pitch = Mathf.Clamp(audioPitch, 1f, 1.5f);
			jetAudioFadeIn = true;
			
			robotFootL.animation["RR_FootL_Push"].speed = 2.0f;
			robotFootR.animation["RR_FootR_Push"].speed = 2.0f;
			robotFootL.animation.Blend("RR_FootL_Push", 1.0f, 0.3f);
			robotFootR.animation.Blend("RR_FootR_Push", 1.0f, 0.3f);
			
			// This runs before audio.Play below, so the isPlaying check in PlayRandomStartThrust
			// still passes.
			if (thrusterStartBool) {
				PlayRandomStartThrust();
				thrusterStartBool = false;
			}
			
			if (!audio.isPlaying) {
				audio.Play();
			}
		}
		
		var dir = Vector3.zero;
		dir.z = -Input.acceleration.x;
		// Only z is set, so this caps tilt input to ±1 and torque to ±rotationForce.
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		
		rigidbody.AddTorque(dir * rotationForce);
		
		if (Input.GetKey("left")) {
			// With the default shipRot of 15, each arrow key adds 22.5 of torque per physics step.
			rigidbody.AddTorque(0,0,1 * shipRot * 1.5f);
		}
		if (Input.GetKey("right")) {
			rigidbody.AddTorque(0,0,-1 * shipRot * 1.5f);
		}
		
	}

	public virtual void OnTriggerEnter(Collider other) {
		
		// Every trigger shows happy eyes unless hurt eyes are up. Each call starts its own reset,
		// so an earlier reset can end a later one early.
		if (eyesOuch.active == false) {
			eyesHappy.active = true;
			eyesStandard.active = false;
			StartCoroutine( EyesReset() );
		}
		
		if (other.tag == "PillLarge") {
			// Each pill tag sets a fixed mass and uniform scale, then destroys the pickup: Large
			// gives 0.8 and 2, Small gives 1.2 and 0.5, Normal gives 1 and 1.
			rigidbody.mass = 0.8f;
			gameObject.transform.localScale = new Vector3(2,2,2);
			AudioSource.PlayClipAtPoint(eatCake, transform.position, 1.0f);
			Destroy (other.gameObject);
		}
		else if (other.tag == "PillSmall") {
			rigidbody.mass = 1.2f;
			gameObject.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			AudioSource.PlayClipAtPoint(drinkBottle, transform.position, 1.0f);
			Destroy (other.gameObject);						
		}
		else if (other.tag == "PillNormal") {
			rigidbody.mass = 1.0f;
			gameObject.transform.localScale = new Vector3(1,1,1);
			AudioSource.PlayClipAtPoint(eatPill, transform.position, 1.0f);
			Destroy (other.gameObject);						
		}
		
		//waterbody drag reset
		if (waterBody == true && other.tag == "WaterBody") {
			// The bubble clip replaces the thruster clip until OnTriggerExit swaps it back.
			audio.clip = thrustBubblesAudio;
			gameObject.rigidbody.drag = 2;
			gameObject.rigidbody.angularDrag = 10;
			AudioSource.PlayClipAtPoint(splashRobotAudio, transform.position);
			var splashParticle = (GameObject)Instantiate (WaterSplashPS, transform.position, Quaternion.identity); 
			Destroy (splashParticle, 2.0f);
		}
	}
	
	public virtual void OnTriggerExit(Collider water) {
		if (waterBody == true  && water.tag == "WaterBody") {
			audio.clip = thrusterAudio;
			// Exit sets fixed values rather than the drag that was in effect before entry.
			gameObject.rigidbody.drag = 0.3f;
			gameObject.rigidbody.angularDrag = 5;
			AudioSource.PlayClipAtPoint(splashRobotAudio, transform.position);
			var splashParticle = (GameObject)Instantiate (WaterSplashPS, transform.position, Quaternion.identity); 
			Destroy (splashParticle, 2.0f);
		}
	}

	public virtual void OnCollisionEnter(Collision collision) {
		// A squared relative speed of 120 means a speed of about 10.95.
		if (collision.relativeVelocity.sqrMagnitude > 120f) {
			eyesOuch.active = true;
			eyesHappy.active = false;
			eyesStandard.active = false;
			StartCoroutine( EyesReset() );		
		}
		
		if (collision.relativeVelocity.sqrMagnitude > 120f && !RobotAnim.animation["RoboTransform1"].enabled && collision.collider.tag != "NoBump" && bumpActive == true) {
			StartCoroutine( BumpAudio() );
			bumpActive = false;
		}
	}
	
	public virtual void LateUpdate() {
		// A z of 7.9 or more snaps to 8 and a z of 0.1 or less snaps to 0, each zeroing z
		// velocity. For example, z 7.95 becomes 8 and turns the cloak blue.
		if (transform.position.z >= 7.9f) {
			Vector3 tempPos = transform.position;
			tempPos.z = 8.0f;
			transform.position = tempPos;
			Vector3 tempVelocity = rigidbody.velocity;
			tempVelocity.z = 0;
			rigidbody.velocity = tempVelocity;
			ColourChange(2);
		}
		else if (transform.position.z <= 0.1f) {
			Vector3 tempPos = transform.position;
			tempPos.z = 0;
			transform.position = tempPos;
			Vector3 tempVelocity = rigidbody.velocity;
			tempVelocity.z = 0;
			rigidbody.velocity = tempVelocity;
			ColourChange(1);
		}
		else if (transform.position.z > 0.1f) {
			if (transform.position.z < 7.9f) {
				ColourChange(3);
			}
		}
		// This applies vol every frame, including when no fade is running.
		audio.volume = vol;
	}
	
	public virtual void PlayRandomStartThrust() {
		// Skipped while the thruster loop plays. The int Random.Range excludes its upper bound, so
		// any element can be picked; an empty array makes the index out of range.
		if (audio.isPlaying == true) { return; }
		AudioSource.PlayClipAtPoint(thrusterStartAudio[Random.Range(0, thrusterStartAudio.Length)], transform.position, 0.25f);
	}
	
	public virtual void PlayRandomEndThrust() {
		if (audio.isPlaying == true) { return; }
		AudioSource.PlayClipAtPoint(thrusterEndAudio[Random.Range(0, thrusterEndAudio.Length)], transform.position, 0.8f);
	}

	public virtual IEnumerator EyesReset() {
		yield return new WaitForSeconds(1f);
		//reset eye anim
		eyesOuch.active = false;
		eyesHappy.active = false;
		eyesStandard.active = true;
	}
	
	/// <summary>
	/// Values other than 1, 2 or 3 leave both cloak colours unchanged.
	/// </summary>
	public virtual void ColourChange(int Col) {
		if (Col == 1) { //RED
			roboCloakColA.renderer.material.color = new Color(1,0,0);
			roboCloakColB.renderer.material.color = new Color(1,0,0);
		}
		else if (Col == 2) { //BLUE
			roboCloakColA.renderer.material.color = new Color(0,0.3f,1);
			roboCloakColB.renderer.material.color = new Color(0,0.3f,1);
		}
		else if (Col == 3) { //GREEN
			roboCloakColA.renderer.material.color = new Color(0,1,0.3f);
			roboCloakColB.renderer.material.color = new Color(0,1,0.3f);
		}
	}
	
	//Only 1 audio can be played at a time
	public virtual IEnumerator BumpAudio() {
		// The caller clears bumpActive right after this first section runs, and the line after the
		// wait sets it back.
		AudioSource.PlayClipAtPoint(RoboBumpAudio[Random.Range(0, RoboBumpAudio.Length)], transform.position, 1.0f);
		yield return new WaitForSeconds(0.7f);
		bumpActive = true;
	}
}
