/*
 * Sets this object's UILabel once to the loaded level's star total from
 * sceneManager.totalLvlStars.
 */
using Boo.Lang.Runtime;

[System.Serializable]
public class FE_IG_starsTotal : UnityEngine.MonoBehaviour {

  public void Start() {
    ((UILabel)gameObject.GetComponent(typeof(UILabel))).text =
      RuntimeServices.op_Addition(string.Empty, sceneManager.totalLvlStars[UnityEngine.Application.loadedLevel]);
  }
}
