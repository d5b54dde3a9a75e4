/*
 * While a Player-tagged body stays in contact, this sets the duration on lavaObj's waypoints
 * component to 1000. When contact ends, it sets the duration to 35.
 */
using UnityEngine;

[System.Serializable]
public class LavaButton : MonoBehaviour {
	public Transform lavaObj;
	public GameObject robot;
	
	public virtual void Start() {
	}
	
	public virtual void OnCollisionStay(Collision roboColl) {
		if (roboColl.gameObject.tag == "Player") {
			((waypoints)lavaObj.GetComponent(typeof(waypoints))).duration = 1000;
			print("1000");
		}
	}
	
	public virtual void OnCollisionExit(Collision roboColl) {
		if (roboColl.gameObject.tag == "Player") {
			((waypoints)lavaObj.GetComponent(typeof(waypoints))).duration = 35;
			print("35");
		}
	}
}
