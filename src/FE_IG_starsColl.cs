/*
 * Shows the live star count in this object's UILabel and pulses its TweenScale when the count
 * rises. Update compares against starsPrevFrame, and ResetStars moves that baseline up after 0.05
 * seconds and snaps scales above 120 to 118.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class FE_IG_starsColl : MonoBehaviour {
  public int starsPrevFrame;

  public void Start() {
    this.starsPrevFrame = sceneManager.starsCollected;
  }

  public void Update() {
    ((UILabel)this.gameObject.GetComponent(typeof(UILabel))).text =
      RuntimeServices.op_Addition(sceneManager.starsCollected, string.Empty);
    TweenScale scaleTween = (TweenScale)GetComponent(typeof(TweenScale));
    if (sceneManager.starsCollected > this.starsPrevFrame) {
      scaleTween.enabled = true;
      // Each frame before the delay ends still sees a higher count, so it starts another
      // coroutine.
      StartCoroutine(ResetStars());
    } else {
      scaleTween.enabled = false;
    }
  }

  public System.Collections.IEnumerator ResetStars () {
    yield return new WaitForSeconds(0.05f);
    this.starsPrevFrame = sceneManager.starsCollected;
    if (!(transform.localScale.x <= 120)) {
      transform.localScale = new Vector3(118, 118, 1);
    }
  }
}
