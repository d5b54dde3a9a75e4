/*
 * Plays the attached audio when a NoBump-tagged collider enters, unless it is already playing.
 */
using UnityEngine;

[System.Serializable]
public class PlaySoundOnTrigger : MonoBehaviour {
	public void OnTriggerEnter ( Collider Ball  ){
		if( !audio.isPlaying && Ball.tag == "NoBump" ){
		audio.Play () ;
		}
		}
} 
