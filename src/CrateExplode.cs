/*
 * Destroys this crate with a sound and a break effect when it is hit by an object named
 * ExplosionPush or by either saw.
 */
using UnityEngine;

[System.Serializable]
public class CrateExplode : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisionBreakPS = default(UnityEngine.GameObject);
    
    public UnityEngine.AudioClip crateBreakAudio = default(UnityEngine.AudioClip);
    
    public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision explosion)
    {
        if((explosion.gameObject.name == "ExplosionPush"))
        {
            UnityEngine.AudioSource.PlayClipAtPoint(crateBreakAudio, this.transform.position);
            // On an explosion hit, the clip starts first and the crate stays 0.1 s before it is
            // destroyed. Saw hits destroy the crate at once and play the clip at half volume.
            yield return new WaitForSeconds(0.1f);
            UnityEngine.Object.Destroy(this.gameObject, 0);
            // The effect can still use this transform after Destroy because Destroy takes effect
            // at the end of the frame.
            UnityEngine.Object.Instantiate(collisionBreakPS, this.transform.position, this.transform
                .rotation);
        }
        else
        {
            if((((explosion.gameObject.name == "circularSawMove")||(explosion.gameObject.name == "circularSawStatic"))))
            {
                UnityEngine.AudioSource.PlayClipAtPoint(crateBreakAudio, this.transform.position, 0.5f);
                UnityEngine.Object.Destroy(this.gameObject, 0);
                UnityEngine.Object.Instantiate(collisionBreakPS, this.transform.position, this.transform.rotation);
            }
        }
    }
}
