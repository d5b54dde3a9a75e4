/*
 * Acts as a button that the robot presses by hitting it. It then lights its lights one by one,
 * sends DoorsActivated to every locked door and removes itself. Awake first sets every light to
 * the off material. The first hit also plays a sound, starts the press animation and disables this
 * collider.
 */
using UnityEngine;

[System.Serializable]
public class DoorButtonScript : UnityEngine.MonoBehaviour
{
    public bool doorHitActive = default(bool);
    
    public UnityEngine.Color doorUnlockCol = default(UnityEngine.Color);
    
    public UnityEngine.GameObject[] lightsActive = default(UnityEngine.GameObject[]);
    
    public UnityEngine.GameObject[] doorLocked = default(UnityEngine.GameObject[]);
    
    public UnityEngine.Material lightsOnMat = default(UnityEngine.Material);
    
    public UnityEngine.Material lightsOffMat = default(UnityEngine.Material);
    
    public float sequenceTimeDelay = 0.1f;
    
    public UnityEngine.GameObject buttonPressAnim = default(UnityEngine.GameObject);
    
    public UnityEngine.AudioClip laserLinesAudio = default(UnityEngine.AudioClip);
    
    private bool soundTrigger = true;
    
    public  virtual void Awake()
    {
        for(int x=0; (x<lightsActive.Length); x++)
        {
            lightsActive[x].renderer.material = lightsOffMat;
        }
    }
    
    public virtual void Start()
    {
        this.renderer.material.color = doorUnlockCol;
    }
    
    public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision spaceship)
    {
        if((spaceship.gameObject.name == "robot"))
        {
            if(soundTrigger)
            {
                UnityEngine.AudioSource.PlayClipAtPoint(laserLinesAudio, this.transform.position, 1);
                buttonPressAnim.animation.Play();
                // Disabling the collider and clearing soundTrigger keep later collisions from
                // repeating the press effects.
                this.collider.enabled = false;
                soundTrigger = false;
            }
            // Doors are messaged only after every light is on; with 4 lights and a 0.1 s delay,
            // that takes about 0.4 s.
            yield return StartCoroutine(LightsOn(sequenceTimeDelay));
            doorHitActive = true;
            for(int x=0; (x<doorLocked.Length); x++)
            {
                doorLocked[x].SendMessage("DoorsActivated");
            }
            // Removes only this component; the button object stays.
            UnityEngine.Object.Destroy(this);
        }
    }
    
    public virtual System.Collections.IEnumerator LightsOn(object x)
    {
        for(int i=0; (i<lightsActive.Length); i++)
        {
            lightsActive[i].renderer.material = lightsOnMat;
            yield return new WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x));
        }
    }
}
