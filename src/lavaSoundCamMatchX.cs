/*
 * Each physics step copies the camera transform's x onto this object and keeps its own y and z.
 */
using UnityEngine;

public class lavaSoundCamMatchX : MonoBehaviour
{
	public Transform camPosX;
	public	virtual void FixedUpdate ()
	{
		float x = camPosX.position.x;
		Vector3 v3 = transform.position;
		v3.x = x;
		transform.position = v3;
	}
}
