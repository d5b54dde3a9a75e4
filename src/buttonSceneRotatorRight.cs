using UnityEngine;
using System.Collections;

/// <summary>
/// Mirror of the left pad: each hit spins the world right by 90, 180, 270 or 360 and updates the
/// left pad's flags to match.
/// </summary>
public class buttonSceneRotatorRight : MonoBehaviour {

	public Transform worldRotator;
	public GameObject robot;
	public buttonSceneRotatorLeft scriptRotateLeft;
	public bool right90,right180,right270,right360;
	bool padScale;
	public AudioClip rotSound;// rotation sound variable

	//this gets the gameobject referance for the OTHER rotate script so we can control the left and right switches on button interactions
	//works in conjuntion with the right rotate script
	//realistically, this script needs to be on each scripted Pad in the game
	public void Awake(){
		right90=true;
		// Local variable hiding the field; the field's pairing comes from the Inspector only.
		buttonSceneRotatorLeft scriptRotateLeft=(buttonSceneRotatorLeft)GetComponent(typeof(buttonSceneRotatorLeft));
	}
	//this changes the left or right script interactions of all the scene rotators in the game
	//the scene rotator script is a damping system similar to the camera rotation pick-up script but it is referance-less
	//we do this so our pads are dynamic and work on all levels and build upon each other
	// \|/    <--for instance even if we put these pad in a different order here
	//	pad===============pad=================pad====.
	// /|\   <--they will all work the same, as elsewhere inside the game
	//the Left script can be replaced by the right for opposite movement, obviously
	
	//when the robot collides into the rotator, the appropriate animation plays based on the TRUE boolean(only one bool is ever true at a time)
	//Lock - Right Left triggers are a series of rotating conditions
	public void OnCollisionEnter(Collision spaceship){
		bool runCheck=true;
		
		// Sound plays on any collision; the robot name check is only on the animations and push.
		AudioSource.PlayClipAtPoint(rotSound, transform.position, 1.0f);
		
		// Unlike the left pad, this chain checks the largest angle first; with one true flag the
		// order makes no difference.
		if(right360==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateRight360");
		}
		else if(right270==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateRight270");
		}
		else if(right180==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateRight180");
		}
		else if(right90==runCheck&&spaceship.gameObject.name=="robot"){
			worldRotator.animation.Play("WorldRotateRight90");
		}

		if(spaceship.gameObject.name=="robot")
		{
			padScale=true;
			// Pushes the robot back along its local Z so it exits the pad and the exit handler
			// advances the state.
			robot.rigidbody.AddRelativeForce(0,0,-2000);
		}
	}
	
	//add a few values to the pads Scale(it will shrink/animate with the code below)
	public void Update(){
		if(padScale){
			// Pulses the pad scale between 2.0 and 2.2 while pressed.
			float ping=Mathf.PingPong(Time.time*2,0.2f);
			float pong=ping+2;
			transform.localScale= new Vector3(pong,pong,1);//plus the initial X,Y,Z size
		}
	}
	
	//NOTE          ***This is a lot of same here***
	//when the robot exits the Rotation script
	//it checks conditions that were set by the Enter function and updates them respecivley
	public IEnumerator OnCollisionExit(Collision spaceship){
		bool runCheck=true;//each statement resets the values of the buttons so they are reactionary
		
		// The order is 360 down to 90 so that a flag set in one branch is not advanced again in
		// the same exit.
		if(right360==runCheck&&spaceship.gameObject.name=="robot"){
			right360=false;
			right90=true;
			// The left flags get the opposite of the right total, for example right 90 gives left
			// 360 and right 180 gives left 270, so both pads lead to the same world angle.
			scriptRotateLeft.left90=true;
			scriptRotateLeft.left180=false;
			scriptRotateLeft.left270=false;
			scriptRotateLeft.left360=false;
		}
		else if(right270==runCheck&&spaceship.gameObject.name=="robot"){
			right270=false;
			right360=true;
			scriptRotateLeft.left90=false;
			scriptRotateLeft.left180=true;
			scriptRotateLeft.left270=false;
			scriptRotateLeft.left360=false;
		}
		else if(right180==runCheck&&spaceship.gameObject.name=="robot"){
			right180=false;
			right270=true;
			scriptRotateLeft.left90=false;
			scriptRotateLeft.left180=false;
			scriptRotateLeft.left270=true;
			scriptRotateLeft.left360=false;
		}
		else if(right90==runCheck&&spaceship.gameObject.name=="robot"){
			right90=false;
			right180=true;
			scriptRotateLeft.left90=false;
			scriptRotateLeft.left180=false;
			scriptRotateLeft.left270=false;
			scriptRotateLeft.left360=true;
		}
		//was on collision exit and as were not fixing the base, the boolean will reset the animation
		//we can just check for a button that is still compressed in the 3rd party script
		if(padScale){
			// Keep pulsing for one second after the robot leaves, then restore the base scale.
			yield return new WaitForSeconds(1);
			padScale=false;
			//this resets the scale manually
			transform.localScale= new Vector3(2,2,1);//this needs to be the script INITIAL X,Y,Z size
		}
		
	}
}
