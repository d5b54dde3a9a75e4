/*
 * Pulses the light's intensity between 1.8 and 2.2, with one full cycle every flashSpeed seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class vertexLightPulse : MonoBehaviour
{
		public float flashSpeed = 0.5F;

		public void Update()
		{
				var phase = Time.time / flashSpeed * 2 * Mathf.PI;
				light.intensity = Mathf.Cos(phase) * 0.2f + 2;
		}
}
