/*
 * Plays the box-fall clip at this object's position whenever a collider tagged Crate enters its
 * trigger.
 */
using UnityEngine;

public class hugeBoxFallAudioStart : MonoBehaviour
{
	public AudioClip boxFallSFX;
	
	public virtual  void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Crate")
		AudioSource.PlayClipAtPoint(boxFallSFX, transform.position);
	}
	
}
