/*
 * Hides this object's renderer when the component wakes, before any frame draws.
 */
using System;
using UnityEngine;

[Serializable]
public class rendererFalse : MonoBehaviour
{
		public void Awake()
		{
				renderer.enabled = false;
		}
}
