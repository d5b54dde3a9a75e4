/*
 * Loads saved progress from PlayerPrefs into sceneManager fields and fills a fixed table of
 * per-level star totals. It then fades titleFG in and switches to the FE_Title scene. Awake does
 * all the loading before any frame runs. Update keeps starting fade coroutines until the alpha
 * reaches 1, which loads the next scene and removes this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JustLoadTitleScreen : MonoBehaviour {
	
	public GameObject titleFG;
	
	public virtual void Awake() {
		// Each per-level array has 73 entries, enough for indices 0 to 72 used below. When no
		// saved key exists, entries default to 0 or false; the gem flags hold 9 entries.
		sceneManager.starsCollLevel = PlayerPrefsX.GetIntArray("StarsCollLevel", 0, 73);
		sceneManager.prevBestCollStars = PlayerPrefsX.GetIntArray("prevBestCollStars", 0, 73);
		sceneManager.lvlActivated = PlayerPrefsX.GetBoolArray("lvlActivated", false, 73);
		sceneManager.totalStarsCollected = PlayerPrefs.GetInt("ppStarsTotal", 0);
		sceneManager.gemsCollected = PlayerPrefsX.GetBoolArray("gemsCollected", false, 9);
		// Entries 1, 25 and 49 are forced to activated after loading, whatever was saved, and this
		// override is not written back to PlayerPrefs here.
		sceneManager.lvlActivated[1] = true;
		sceneManager.lvlActivated[25] = true;
		sceneManager.lvlActivated[49] = true;
		// -1 is Unity's SleepTimeout.NeverSleep, so the device screen does not dim while the game
		// runs.
		Screen.sleepTimeout = -1;
		// Fixed table for indices 0 to 72. It assumes sceneManager.totalLvlStars already holds at
		// least 73 entries, or these writes go out of range.
		sceneManager.totalLvlStars[0] = 0;
		sceneManager.totalLvlStars[1] = 3;
		sceneManager.totalLvlStars[2] = 4;
		sceneManager.totalLvlStars[3] = 4;
		sceneManager.totalLvlStars[4] = 9;
		sceneManager.totalLvlStars[5] = 10;
		sceneManager.totalLvlStars[6] = 8;
		sceneManager.totalLvlStars[7] = 12;
		sceneManager.totalLvlStars[8] = 27;
		sceneManager.totalLvlStars[9] = 21;
		sceneManager.totalLvlStars[10] = 10;
		sceneManager.totalLvlStars[11] = 4;
		sceneManager.totalLvlStars[12] = 12;
		sceneManager.totalLvlStars[13] = 15;
		sceneManager.totalLvlStars[14] = 33;
		sceneManager.totalLvlStars[15] = 15;
		sceneManager.totalLvlStars[16] = 7;
		sceneManager.totalLvlStars[17] = 21;
		sceneManager.totalLvlStars[18] = 7;
		sceneManager.totalLvlStars[19] = 7;
		sceneManager.totalLvlStars[20] = 7;
		sceneManager.totalLvlStars[21] = 12;
		sceneManager.totalLvlStars[22] = 16;
		sceneManager.totalLvlStars[23] = 7;
		sceneManager.totalLvlStars[24] = 12;
		sceneManager.totalLvlStars[25] = 6;
		sceneManager.totalLvlStars[26] = 6;
		sceneManager.totalLvlStars[27] = 14;
		sceneManager.totalLvlStars[28] = 11;
		sceneManager.totalLvlStars[29] = 10;
		sceneManager.totalLvlStars[30] = 9;
		sceneManager.totalLvlStars[31] = 14;
		sceneManager.totalLvlStars[32] = 8;
		sceneManager.totalLvlStars[33] = 17;
		sceneManager.totalLvlStars[34] = 13;
		sceneManager.totalLvlStars[35] = 9;
		sceneManager.totalLvlStars[36] = 9;
		sceneManager.totalLvlStars[37] = 10;
		sceneManager.totalLvlStars[38] = 6;
		sceneManager.totalLvlStars[39] = 13;
		sceneManager.totalLvlStars[40] = 11;
		sceneManager.totalLvlStars[41] = 12;
		sceneManager.totalLvlStars[42] = 16;
		sceneManager.totalLvlStars[43] = 11;
		sceneManager.totalLvlStars[44] = 10;
		sceneManager.totalLvlStars[45] = 6;
		sceneManager.totalLvlStars[46] = 10;
		sceneManager.totalLvlStars[47] = 15;
		sceneManager.totalLvlStars[48] = 10;
		sceneManager.totalLvlStars[49] = 10;
		sceneManager.totalLvlStars[50] = 10;
		sceneManager.totalLvlStars[51] = 10;
		sceneManager.totalLvlStars[52] = 10;
		sceneManager.totalLvlStars[53] = 10;
		sceneManager.totalLvlStars[54] = 10;
		sceneManager.totalLvlStars[55] = 10;
		sceneManager.totalLvlStars[56] = 10;
		sceneManager.totalLvlStars[57] = 10;
		sceneManager.totalLvlStars[58] = 1;
		sceneManager.totalLvlStars[59] = 1;
		sceneManager.totalLvlStars[60] = 1;
		sceneManager.totalLvlStars[61] = 1;
		sceneManager.totalLvlStars[62] = 1;
		sceneManager.totalLvlStars[63] = 1;
		sceneManager.totalLvlStars[64] = 1;
		sceneManager.totalLvlStars[65] = 1;
		sceneManager.totalLvlStars[66] = 1;
		sceneManager.totalLvlStars[67] = 1;
		sceneManager.totalLvlStars[68] = 1;
		sceneManager.totalLvlStars[69] = 1;
		sceneManager.totalLvlStars[70] = 1;
		sceneManager.totalLvlStars[71] = 1;
		sceneManager.totalLvlStars[72] = 1;
	}
	
	public virtual void Update() {
		// A new coroutine starts every frame. Each one waits 2 seconds and then adds one frame's
		// worth of alpha, so from about 2 seconds in, roughly one increment lands per frame.
		StartCoroutine(titleFGFunc());
	}
	
	public virtual IEnumerator titleFGFunc() {
		yield return new WaitForSeconds(2f);
		if (titleFG) {
			// Alpha rises by deltaTime per firing, about 1 per second. Starting from 0 at 60 fps,
			// each firing adds about 0.0167, so alpha reaches 1 about one second after the first
			// firing.
			var tempAlpha = titleFG.renderer.material.color.a;
			tempAlpha += Time.deltaTime * 1f;
			Color tempColor = titleFG.renderer.material.color;
			tempColor.a = tempAlpha;
			titleFG.renderer.material.color = tempColor;
			// Destroying this component stops Update from starting more fades and ends its running
			// coroutines, so the scene load is requested through this path only once.
			if (tempAlpha >= 1.0f) {
				tempAlpha = 1.0f;
				Application.LoadLevel("FE_Title");
				Destroy(this);
			}
		}
	}
}
