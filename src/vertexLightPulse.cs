using System;
using UnityEngine;

[Serializable]
public class vertexLightPulse : MonoBehaviour
{
		public float flashSpeed = 0.5F;

		public void Update()
		{
				var pingpong = Time.time / flashSpeed * 2 * Mathf.PI;
				// Intensity swings between 1.8 and 2.2, one full cycle every flashSpeed seconds.
				var t = Mathf.Cos(pingpong) * 0.2f + 2;
				light.intensity = t;
		}
}
