using UnityEngine;
using System.Collections;

/// <summary>
/// Pad that spins the world left by a growing angle on each robot hit, cycling 90, 180, 270, 360
/// and back to 90, and keeps its paired right pad's flags in step so both pads agree on the world's
/// current turn.
/// </summary>
public class buttonSceneRotatorLeft : MonoBehaviour {

	public Transform worldRotator;
	public GameObject robot;
	public buttonSceneRotatorRight scriptRotateRight;
	public bool left90,left180,left270,left360;
	bool padScale;
	public AudioClip rotSound;// rotation sound variable

	//this gets the gameobject referance for the OTHER rotate script so we can control the left and right switches on button interactions
	//works in conjuntion with the right rotate script
	//realistically, this script needs to be on each scripted Pad in the game
	public void Awake(){
		left90=true;
		// This assigns a local variable that hides the field, so the field keeps whatever the
		// Inspector set; the pairing must be wired there.
		buttonSceneRotatorRight scriptRotateRight=(buttonSceneRotatorRight)GetComponent(typeof(buttonSceneRotatorRight));
	}
	//this changes the left or right script interactions of all the scene rotators in the game
	//the scene rotator script is a damping system similar to the camera rotation pick-up script but it is referance-less
	//we do this so our pads are dynamic and work on all levels and build upon each other
	// \|/    <--for instance even if we put these pad in a different order here
	//	pad===============pad=================pad====.
	// /|\   <--they will all work the same, as elsewhere inside the game
	//the Left script can be replaced by the right for opposite movement, obviously
	
	//when the robot collides into the rotator, the appropriate animation plays based on the TRUE boolean(only one bool is ever true at a time)
	public void OnCollisionEnter(Collision spaceship){
		bool runCheck=true;

		// Plays on any collision, not just the robot, because the name check comes after.
		AudioSource.PlayClipAtPoint(rotSound, transform.position, 1.0f);

		// The chain tests the smallest angle first; if more than one flag were true, only the
		// first match would play.
		if(left90==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateLeft90");
		}
		else if(left180==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateLeft180");
		}
		else if(left270==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateLeft270");
		}
		else if(left360==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateLeft360");
		}

		if(spaceship.gameObject.name=="robot")
		{
			padScale=true;
			// Negative local Z pushes the robot back off the pad, so it leaves the collider and
			// OnCollisionExit advances the state.
			robot.rigidbody.AddRelativeForce(0,0,-2000);
		}
	
	}

	//add a few values to the pads Scale(it will shrink/animate with the code below)
	public void Update(){
		if(padScale){
			// PingPong over 0.2 at double speed makes the pad pulse between scale 2.0 and 2.2, one
			// full swing per 0.2 seconds.
			float ping=Mathf.PingPong(Time.time*2,0.2f);
			float pong=ping+2;
			transform.localScale= new Vector3(pong,pong,1);//plus the initial X,Y,Z size
		}
	}
	
	//NOTE          ***This is a lot of same here***
	//when the robot exits the Rotation script
	//it checks conditions that were set by the Enter function and updates them respecivley
	//Lock - Right exit is a series of rotating conditions
	public IEnumerator OnCollisionExit(Collision spaceship){
		// The chain runs from 360 down to 90, the reverse of enter, so the flag just set by one
		// branch is never picked up by a later one in the same exit.
		bool runCheck=true;//each statement resets the values of the buttons so they are reactionary

		if(left360==runCheck&&spaceship.gameObject.name=="robot"){
			left90=true;
			left360=false;
			// The right flag set here is the turn that undoes the left total, for example after
			// left 90 the right pad gets 360, and after left 270 it gets 180, so both pads point
			// to the same next world angle.
			scriptRotateRight.right90=true;
			scriptRotateRight.right180=false;
			scriptRotateRight.right270=false;
			scriptRotateRight.right360=false;
		}
		else if(left270==runCheck&&spaceship.gameObject.name=="robot"){
			left270=false;
			left360=true;
			scriptRotateRight.right90=false;
			scriptRotateRight.right180=true;
			scriptRotateRight.right270=false;
			scriptRotateRight.right360=false;
		}
		else if(left180==runCheck&&spaceship.gameObject.name=="robot"){
			left180=false;
			left270=true;
			scriptRotateRight.right90=false;
			scriptRotateRight.right180=false;
			scriptRotateRight.right270=true;
			scriptRotateRight.right360=false;
		}
		else if(left90==runCheck&&spaceship.gameObject.name=="robot"){
			left90=false;
			left180=true;
			scriptRotateRight.right90=false;
			scriptRotateRight.right180=false;
			scriptRotateRight.right270=false;
			scriptRotateRight.right360=true;
		}
		//was on collision exit and as were not fixing the base, the boolean will reset the animation
		//we can just check for a button that is still compressed in the 3rd party script
		if(padScale){
			// The pulse keeps running for one second after the robot leaves before the scale
			// resets.
			yield return new WaitForSeconds(1);
			padScale=false;
			//this resets the scale manually
			transform.localScale= new Vector3(2,2,1);//this needs to be the script INITIAL X,Y,Z size
		}

	}
}
