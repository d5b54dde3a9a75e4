/// <summary>
/// Hides this object at start unless the collected count equals the loaded level's star total.
/// </summary>
[System.Serializable]
public class FE_LevelClearedSmiley : UnityEngine.MonoBehaviour {

  public void Start() {
    if (sceneManager.starsCollected != sceneManager.totalLvlStars[UnityEngine.Application.loadedLevel]) {
      gameObject.active = false;
    }
  }
}
