/*
 * Breaks this block in two cases: a hard hit from a Player-tagged object whose x scale is at most
 * 1, or a hit from an object named ExplosionPush or either saw. A break plays a clip, destroys the
 * block after 0.1 s and spawns a break effect. Slower, lasting Player contact spawns a rub effect
 * at the contact point instead.
 */
using UnityEngine;

[System.Serializable]
public class BreakableBlock1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisionRubPS = default(UnityEngine.GameObject);
    
    public UnityEngine.GameObject collisionBreakPS = default(UnityEngine.GameObject);
    
    public UnityEngine.AudioClip[] crateBreakAudio = default(UnityEngine.AudioClip[]);
    
    public int cratePlayInt = default(int);
    
    public  virtual void Awake()
    {
        // Int Random.Range excludes its upper bound, so the index is 0 to 2 and crateBreakAudio
        // needs at least three clips for Player breaks.
        cratePlayInt = Random.Range(0, 3);
    }
    
    public virtual void OnCollisionEnter(UnityEngine.Collision explosion)
    {
        if((explosion.gameObject.transform.localScale.x<=1)&&(explosion.gameObject.tag == "Player"))
        {
            // A squared speed over 15 means a relative speed above about 3.87.
            if((explosion.relativeVelocity.sqrMagnitude>15))
            {
                UnityEngine.AudioSource.PlayClipAtPoint(crateBreakAudio[cratePlayInt], this.transform.position, 1f);
                UnityEngine.Object.Destroy(this.gameObject, 0.1f);
                UnityEngine.Object.Instantiate(collisionBreakPS, this.transform.position, this.transform.rotation);
                return;
            }
        }
        if((((explosion.gameObject.name == "ExplosionPush")||(explosion.gameObject.name == "circularSawMove"))||(explosion.gameObject.name == "circularSawStatic")))
        {
            UnityEngine.AudioSource.PlayClipAtPoint(crateBreakAudio[
                Random.Range(0, crateBreakAudio.Length)], this.transform.position, 1f);
            UnityEngine.Object.Destroy(this.gameObject, 0.1f);
            UnityEngine.Object.Instantiate(collisionBreakPS, this.transform.position, this.transform.rotation);
        }
    }
    
    public virtual System.Collections.IEnumerator OnCollisionStay(UnityEngine.Collision spaceship)
    {
        if((spaceship.gameObject.tag == "Player"))
        {
            // Only speeds between about 2.24 and 3.87, the square roots of 5 and 15, spawn a rub
            // effect; harder hits are handled in OnCollisionEnter.
            if((spaceship.relativeVelocity.sqrMagnitude<15))
            {
            if((spaceship.relativeVelocity.sqrMagnitude>5))
            {
                UnityEngine.ContactPoint contact = spaceship.contacts[0];
                UnityEngine.Vector3 pos = contact.point;
                yield return new WaitForSeconds(0.1f);
                UnityEngine.Object.Instantiate(collisionRubPS, pos, this.transform.rotation);
            }
            }
        }
    }
}
