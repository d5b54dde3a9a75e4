/*
 * On the first collision, enables gravity on this Rigidbody, then removes this component so it
 * happens once.
 */
using UnityEngine;

[System.Serializable]
public class NightLightGravity : MonoBehaviour {
	
	public virtual void Start() {		
	}
	
	public virtual void FixedUpdate() {
	}
	
	public virtual void OnCollisionEnter() {
		((Rigidbody)transform.GetComponent(typeof(Rigidbody))).useGravity = true;
		Destroy(this);
	}
}
