/*
 * Destroys its own game object DelaySeconds after Start, through a coroutine that waits and then
 * calls Destroy.
 */
using UnityEngine;
using System.Collections;

public class interfaceBlocker : MonoBehaviour
{
	public float DelaySeconds;
	// Use this for initialization
	public virtual  void  Start ()
	{
		StartCoroutine(Delay());
	}
	
	public virtual  IEnumerator Delay ()
	{
		yield return new WaitForSeconds (DelaySeconds);
	    Destroy(gameObject);
	}
}
