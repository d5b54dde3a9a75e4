/*
 * Removes its whole GameObject once starScale's x scale drops below 0.1.
 */
using UnityEngine;

[System.Serializable]
public class LevelSwooshStart : MonoBehaviour {
	
	public GameObject starScale;
	
	public virtual void Update() {
		if (starScale.transform.localScale.x < 0.1f) {
			Destroy(this.gameObject);
		}
	}
}
