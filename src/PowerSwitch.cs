/*
 * When something collides with this switch, it plays the button animation and the door sound,
 * disables its collider and sets doorMove. FixedUpdate then turns each door about z at 10 degrees
 * per second and pulses this object's color until the last door passes 90 degrees, then stops,
 * turns black and shows the steam.
 */
using UnityEngine;

[System.Serializable]
public class PowerSwitch : MonoBehaviour {
	public GameObject [ ] doorObject;
	public bool doorMove;
	public float doorAngle = 90;
	public float platColorBlend = 1.0f;
	public Color platColorOne = new Color (1,0.5f,0);
	public Color platColorTwo = new Color (1,1,0);
	
	public AudioClip bigDoorsOpen;
	
	public ParticleSystem steamOne,steamTwo;
	
	public GameObject buttonPressAnim;
	
	public void Start (){
		platColorOne = new Color (0,0,0);
		platColorTwo = new Color (1,0,0);
	}
	
	public void FixedUpdate(){
		if(doorObject!=null && doorMove){
		// PingPong gives 0 to 1 and back; with a blend of 1 at time 1.5 it gives 0.5.
		float tintTimeOne = Mathf.PingPong(Time.time, platColorBlend) / platColorBlend;
		renderer.material.color = Color.Lerp(platColorOne, platColorTwo, tintTimeOne);
		
			for(int door=0; door < doorObject.Length; door++){
			doorObject[door].transform.Rotate(Vector3.forward * 10 * Time.deltaTime);

				if(doorObject[doorObject.Length-1].transform.localEulerAngles.z > 90){
				doorMove = false;
				renderer.material.color = Color.black ;
				
					if(steamOne) steamOne.gameObject.active = true ;  
					if(steamTwo) steamTwo.gameObject.active = true ;  
				
				break;
				}
			}	
		}
	}
	
	public void OnCollisionEnter(Collision spaceship){
		buttonPressAnim.animation.Play();
		doorMove = true ;
		AudioSource.PlayClipAtPoint (bigDoorsOpen, transform.position, 1f);
		collider.enabled = false ;
	}
} 
