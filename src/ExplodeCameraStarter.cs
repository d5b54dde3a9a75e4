/*
 * When a Crate-tagged collider enters this trigger, turns the splash camera on for camCutTime
 * seconds, then turns it off and destroys this trigger object.
 */
using UnityEngine;

[System.Serializable]
public class ExplodeCameraStarter : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject SplashCam = default(UnityEngine.GameObject);
    
    public UnityEngine.GameObject largeCrate = default(UnityEngine.GameObject);
    
    public bool camActive = default(bool);
    
    public float camCutTime = 4.0f;
    
    public virtual void Start()
    {
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if((other.tag == "Crate"))
        {
            camActive = true;
            SplashCam.active = true;
            StartCoroutine_Auto(Waiting());
        }
    }
    
    public virtual System.Collections.IEnumerator Waiting()
    {
        // The wait finishes before the object destroys itself; destroying it earlier would stop
        // this coroutine.
        yield return new WaitForSeconds(camCutTime);
        SplashCam.active = false;
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
