/*
 * Each GUI pass draws three boxes from sceneManager's static star counters: the overall total,
 * this level's progress against its total, and the previous best.
 */
using UnityEngine;

[System.Serializable]
public class GameGui : MonoBehaviour
{
	public void OnGUI ()
	{
		GUI.color = Color.green;
		GUI.Box (new Rect (10, 10, 100, 25), "TOTAL: " + sceneManager.totalStarsCollected);

  		GUI.color = new Color(0.6f, 1, 1);
		// The per-level arrays are indexed by the loaded scene's build index.
		GUI.Box (new Rect (10, 50, 100, 25), "COINS: " + sceneManager.starsCollected + " / " + sceneManager.totalLvlStars[Application.loadedLevel]);

		GUI.Box (new Rect (10, 90, 100, 25), "BEST: " + sceneManager.prevBestCollStars[Application.loadedLevel]);
	}
}
