/*
 * Awake stores the screen size, the loaded level index and any new best star count, saving it to
 * PlayerPrefs. OnGUI then draws main-menu, replay and next-level buttons and a "Level: N Cleared!"
 * box. The MusicManager clone found in Awake is destroyed when going to the menu, or when leaving
 * the last level.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class FE_LevelClearedManager_OLD : MonoBehaviour {
  public int screenWidth;
  public int screenHeight;
  public GameObject musicStarter;
  public GameObject MusicManager;
  public int current_Level;
  public Texture2D guiBtnNextLevel;
  public Texture2D guiBtnReplayLevel;
  public Texture2D guiBtnMainMenu;
  public GUIStyle customButton;
  public int ppCoins;

  public void Awake() {
    this.MusicManager = GameObject.Find("MusicManager(Clone)");
    this.current_Level = Application.loadedLevel;
    // Read once, so the button layout does not follow later resolution changes.
    this.screenWidth = Screen.width;
    this.screenHeight = Screen.height;
    // Saves the total as it stands; this script never adds the improvement to it.
    PlayerPrefs.SetInt("ppStarsTotal", sceneManager.totalStarsCollected);
    if (sceneManager.starsCollected > sceneManager.prevBestCollStars[Application.loadedLevel]) {
      sceneManager.prevBestCollStars[Application.loadedLevel] = sceneManager.starsCollected;
      sceneManager.starsCollLevel[Application.loadedLevel] = sceneManager.starsCollected;
      PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
      PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);
    }
  }

  public void OnGUI() {
    // Each button is 128 by 128, centred at 20, 50 or 80 percent of width and 70 percent of
    // height; a width of 1000 puts this one's left edge at 136.
    if (GUI.Button(new Rect(screenWidth * 0.2f - 64, screenHeight * 0.7f - 64, 128, 128), new GUIContent(guiBtnMainMenu), customButton)) {
      if (this.MusicManager) Object.Destroy(this.MusicManager);
      Application.LoadLevel("FE_LevelChoose");
    }

    if (GUI.Button(new Rect(screenWidth * 0.5f - 64, screenHeight * 0.7f - 64, 128, 128), new GUIContent(guiBtnReplayLevel), customButton)) {
      // Clears this level's stars only in memory, without saving, before reloading the same scene.
      sceneManager.starsCollLevel[Application.loadedLevel] = 0;
      Application.LoadLevel(Application.loadedLevel);
    }

    if (GUI.Button(new Rect(screenWidth * 0.8f - 64, screenHeight * 0.7f - 64, 128, 128), new GUIContent(guiBtnNextLevel), customButton)) {
      // On the last index the music object is destroyed before loading the next index.
      if (Application.loadedLevel == sceneManager.totalLvlStars.Length - 1 && this.MusicManager) Object.Destroy(this.MusicManager);
      Application.LoadLevel(current_Level + 1);
    }

    GUI.Box(new Rect((screenWidth*0.5f) - 60, screenHeight*0.05f, 120, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Level: ", this.current_Level), " Cleared!"));
  }
}
