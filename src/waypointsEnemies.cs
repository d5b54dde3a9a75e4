using System;
using UnityEngine;

[Serializable]
public class waypointsEnemies : MonoBehaviour
{
		public Transform[] waypoints;
		public float duration = 1f;
		private Vector3 startPoint;
		private Vector3 endPoint;
		private float startTime;
		private int targetwaypoint;
		public float damping = 6f;

		// Use this for initialization
		public void Start()
		{
				startPoint = transform.position;
				startTime = Time.time;
		
				// With no waypoints, Update would divide by zero when wrapping the index.
				if (waypoints.Length == 0) {
						// there are no waypoints
						// disable this script
						print("No waypoints found");
						enabled = false;
						return;
				}

				targetwaypoint = 0;
				endPoint = waypoints[targetwaypoint].position;
		}

		public void Update()
		{
				var i = (Time.time - startTime) / duration;


				// only change the y-axis height
				var position = transform.position;
				// Mathf.Lerp clamps i to 0..1; only x and y follow the path, z keeps its value.
				position.y = Mathf.Lerp(startPoint.y, endPoint.y, i);
				transform.position = position;
				// only change the x-axis height
				position = transform.position;
				position.x = Mathf.Lerp(startPoint.x, endPoint.x, i);
				transform.position = position;


				Quaternion rotation;
				// Skipped on the end point, where the look direction would be a zero vector.
				if (transform.position != endPoint) {
						// take into account 3d movement with look

						// z-rotation needs to be zero for this to work
						// so, you can't point the object up
						rotation = Quaternion.LookRotation(transform.position - endPoint, Vector3.forward);

						// set the x and y rotation to zero
						rotation.x = 0;
						// Only z and w remain, a turn about the z axis; Quaternion.Lerp below
						// normalises the result.
						rotation.y = 0;


						// dampen the movement by a factor
						transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
				}


				// Time past 1 is dropped when startTime resets.
				if (i >= 1f) {
						// get past this waypoint when we arrive at the waypoint
						startTime = Time.time;
			
						// next waypont
						targetwaypoint = targetwaypoint + 1;
			
						// waap around
						targetwaypoint = targetwaypoint % waypoints.Length;
			
						// set the next start point
						// to be the last end point
						startPoint = endPoint;
			
						// set the new end point
						endPoint = waypoints[targetwaypoint].position;
				}
		}
}
