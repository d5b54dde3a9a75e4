using System;
using UnityEngine;

[Serializable]
public class waypoints : MonoBehaviour
{
		public Transform[] Points;
		public float duration = 1f;
		private Vector3 startPoint;
		private Vector3 endPoint;
		private float startTime;
		private int targetwaypoint;

		// Use this for initialization
		public void Start()
		{
				// The first leg runs from wherever the object starts to Points[0].
				startPoint = transform.position;
				startTime = Time.time;
		
				// Disabling stops Update, which would otherwise divide by zero when wrapping the
				// index.
				if (Points.Length == 0) {
						// there are no waypoints
						// disable this script
						print("No waypoints found");
						enabled = false;
						return;
				}

				targetwaypoint = 0;
				endPoint = Points[targetwaypoint].position;
		}

		public void Update()
		{
				// Leg progress, e.g. duration 2 with 1 second elapsed gives 0.5.
				var i = (Time.time - startTime) / duration;
				// Lerp clamps i, so an overshooting frame lands on the end point.
				transform.position = Vector3.Lerp(startPoint, endPoint, i);


				// Time past 1 is dropped when startTime resets.
				if (i >= 1f) {
						// get past this waypoint when we arrive at the waypoint
						startTime = Time.time;
			
						// next waypont
						targetwaypoint = targetwaypoint + 1;
			
						// waap around
						targetwaypoint = targetwaypoint % Points.Length;
			
						// set the next start point
						// to be the last end point
						startPoint = endPoint;
			
						// set the new end point
						endPoint = Points[targetwaypoint].position;
				}
		}
}
