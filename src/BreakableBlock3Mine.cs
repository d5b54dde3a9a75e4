/*
 * Breaks and explodes this block in two cases: a hard hit from a Player-tagged object whose x
 * scale is at most 1, or contact with an object named ExplosionPush or either saw. Each break
 * plays a clip at quarter volume, schedules the block's destruction and spawns both a mine
 * explosion and a break effect. Slower Player contact spawns a rub effect at the first contact
 * point after 0.1 s.
 */
using UnityEngine;

[System.Serializable]
public class BreakableBlock3Mine : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject collisionRubPS = default(UnityEngine.GameObject);
    
    public UnityEngine.GameObject collisionBreakPS = default(UnityEngine.GameObject);
    
    public UnityEngine.GameObject mineExplosion2 = default(UnityEngine.GameObject);
    
    public UnityEngine.AudioClip[] crateBreakAudio = default(UnityEngine.AudioClip[]);
    
    public int cratePlayInt = default(int);
    
    public  virtual void Awake()
    {
        // The index is 0 to 2 inclusive, so crateBreakAudio needs three clips for Player breaks.
        cratePlayInt = Random.Range(0, 3);
    }
    
    public virtual void OnCollisionEnter(UnityEngine.Collision explosion)
    {
        if((explosion.gameObject.transform.localScale.x<=1)&&(explosion.gameObject.tag == "Player"))
        {
            if((explosion.relativeVelocity.sqrMagnitude>15))
            {
                UnityEngine.AudioSource.PlayClipAtPoint(crateBreakAudio[cratePlayInt], this.transform.position, 0.25f);
                UnityEngine.Object.Destroy(this.gameObject, 0.1f);
                UnityEngine.Object.Instantiate(mineExplosion2, this.transform.position, this.transform
                    .rotation);
                UnityEngine.Object.Instantiate(collisionBreakPS, this.transform.position, this.transform.rotation);
                return;
            }
        }
        if((((explosion.gameObject.name == "ExplosionPush")||(explosion.gameObject.name == "circularSawMove"))||(explosion.gameObject.name == "circularSawStatic")))
        {
            UnityEngine.AudioSource.PlayClipAtPoint(crateBreakAudio[
                Random.Range(0, crateBreakAudio.Length)], this.transform.position, 0.25f);
            // Breaks caused by explosions or saws remove the block after 0.025 s, sooner than the
            // 0.1 s used for Player breaks.
            UnityEngine.Object.Destroy(this.gameObject, 0.025f);
            UnityEngine.Object.Instantiate(mineExplosion2, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Instantiate(collisionBreakPS, this.transform.position, this.transform.rotation);
        }
    }
    
    public virtual System.Collections.IEnumerator OnCollisionStay(UnityEngine.Collision spaceship)
    {
        if((spaceship.gameObject.tag == "Player"))
        {
            if((spaceship.relativeVelocity.sqrMagnitude<15))
            {
            if((spaceship.relativeVelocity.sqrMagnitude>5))
            {
                // The contact point is read before the wait, so the effect appears where the touch
                // happened.
                UnityEngine.ContactPoint contact = spaceship.contacts[0];
                UnityEngine.Vector3 pos = contact.point;
                yield return new WaitForSeconds(0.1f);
                UnityEngine.Object.Instantiate(collisionRubPS, pos, this.transform.rotation);
            }
            }
        }
    }
}
