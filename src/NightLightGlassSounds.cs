/*
 * Every collision plays a randomly chosen glass clip at full volume at this object's position.
 */
using UnityEngine;

[System.Serializable]
public class NightLightGlassSounds : MonoBehaviour {
	
	public AudioClip[] glassSounds;
	
	public virtual void Start() {
	}
	
	public virtual void OnCollisionEnter() {
		AudioSource.PlayClipAtPoint(glassSounds[Random.Range(0, glassSounds.Length)], transform.position, 1.0f);
	}
}
