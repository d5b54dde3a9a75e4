/*
 * On start, unlocks the level after the loaded one and records a new best star count for it,
 * saving both to PlayerPrefs. The saved total grows only by the improvement, so a replay without
 * more stars adds nothing.
 */
using UnityEngine;

[System.Serializable]
public class FE_LevelClearedManager : UnityEngine.MonoBehaviour {

  public void Start() {
    // The last index has no next level, so this keeps index + 1 inside the array.
    if (Application.loadedLevel < sceneManager.starsCollLevel.Length - 1)
    {
      sceneManager.lvlActivated[Application.loadedLevel + 1] = true;
      PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
    }

    if (sceneManager.starsCollected > 
      sceneManager.prevBestCollStars[Application.loadedLevel]) {

      // Example: previous best 2, now 3, so the total grows by 1.
      sceneManager.totalStarsCollected = sceneManager.totalStarsCollected
          + 
        (sceneManager.starsCollected - 
          sceneManager.prevBestCollStars[Application.loadedLevel]);

      sceneManager.prevBestCollStars[Application.loadedLevel] = sceneManager.starsCollected;
      sceneManager.starsCollLevel[Application.loadedLevel] = sceneManager.starsCollected;
      PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
      PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);

      PlayerPrefs.SetInt("ppStarsTotal", sceneManager.totalStarsCollected);
    }
  }
}
