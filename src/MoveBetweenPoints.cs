/*
 * Moves back and forth between pointOne and pointTwo. At speed 0.5, PingPong reaches pointTwo at 2
 * s and returns at 4 s.
 */
using UnityEngine;

[System.Serializable]
public class MoveBetweenPoints : MonoBehaviour {
	public Transform pointOne;
	public Transform pointTwo;
	public float speed = 0.5f;
	
	public virtual void FixedUpdate() {
		float lerp = Mathf.PingPong((Time.time * speed), 1.0f);
		transform.position = Vector3.Lerp(pointOne.position, pointTwo.position, lerp);
	}
}
