/*
 * Spawns one copy of the robot prefab, unrotated, two seconds after Start. It uses the position
 * this object had at Start, so moving the spawner later does not change where the robot appears.
 */
using UnityEngine;
using System.Collections;

public class robotSpawner : MonoBehaviour
{
	public GameObject robot;
	public Vector3 robotSpawnPos;
	
	// Use this for initialization
	public virtual  void Start ()
	{
		robotSpawnPos = transform.position;
		StartCoroutine(RobotSpawner());
	}
	
	public virtual  IEnumerator RobotSpawner ()
	{
	    yield return new WaitForSeconds (2);
		Instantiate(robot, robotSpawnPos, Quaternion.identity);
	}
}
