using UnityEngine;

[System.Serializable]
public class GUIstars : MonoBehaviour
{
	public Transform target;
	public float smoothTime = 0.5f;
	 private Vector3 velocity = Vector3.zero;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Follows the target with a fixed 0.74 offset on z, easing in over about smoothTime
		// seconds.
		Vector3 point = target.position + new Vector3(0, 0, 0.74f);
        transform.position = Vector3.SmoothDamp(transform.position, point, ref velocity, smoothTime);
	}
}
