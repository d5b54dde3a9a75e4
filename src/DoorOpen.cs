/*
 * Slides a door along local y, or along local x when doorDirY is off and doorDirZ is on. It moves
 * only once DoorsActivated has arrived as many times as numOfSwitches. Awake sets the stop
 * position to the start position plus doorDistance. FixedUpdate then moves the door one unit per
 * second until it is clamped at that stop.
 */
using UnityEngine;

[System.Serializable]
public class DoorOpen : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform doorA = default(UnityEngine.Transform);
    
    public bool doorsActive = default(bool);
    
    public UnityEngine.Color doorCol = default(UnityEngine.Color);
    
    public float doorFinalPos = default(float);
    
    public int numOfSwitches = default(int);
    
    private int switchHits = default(int);
    
    public bool doorDirY = true;
    
    public bool doorDirZ = default(bool);
    
    public UnityEngine.AudioClip doorOpenAudio = default(UnityEngine.AudioClip);
    
    public float doorDistance = 4.0f;
    
    public  virtual void Awake()
    {
        this.renderer.material.color = doorCol;
        doorA = this.transform;
        if(doorDirY)
        {
            // For example, a door starting at local y 1 with doorDistance 4 stops at y 5.
            doorFinalPos = (doorA.localPosition.y+doorDistance);
        }
        else
        {
            if(doorDirZ)
            {
                doorFinalPos = (doorA.localPosition.x+doorDistance);
            }
        }
    }
    
    public virtual void FixedUpdate()
    {
        // With numOfSwitches 0, the counts match from the start, so the door opens on the first
        // physics step.
        if((numOfSwitches == switchHits))
        {
            if(doorDirY)
            {
                doorA.Translate(Vector3.up * Time.deltaTime);
                // Any overshoot is snapped back to exactly doorFinalPos, so the door rests on the
                // target.
                if((doorA.localPosition.y>=doorFinalPos))
                {
                    UnityEngine.Vector3 newFinalPos = doorA.localPosition;
                    newFinalPos.y = doorFinalPos;
                    doorA.localPosition = newFinalPos;
                    doorsActive = false;
                }
            }
            else
            {
                if(doorDirZ)
                {
                    doorA.Translate(Vector3.right * Time.deltaTime);
                    if((doorA.localPosition.x>=doorFinalPos))
                    {
                        UnityEngine.Vector3 newFinalPos = doorA.localPosition;
                        newFinalPos.x = doorFinalPos;
                        doorA.localPosition = newFinalPos;
                        doorsActive = false;
                    }
                }
            }
        }
    }
    
    public virtual void DoorsActivated()
    {
        switchHits++;
        UnityEngine.AudioSource.PlayClipAtPoint(doorOpenAudio, this.transform.position, 1.0f);
    }
}
