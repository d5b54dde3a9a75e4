/*
 * A button that toggles the shared GravityManager.gravityOn flag. On collision it plays its press
 * animation and disables its collider. Based on the current flag, it swaps the crate and icon
 * textures, plays the on or off sound and stores the flipped flag. It then sets useGravity on
 * every Crate-tagged rigidbody found at Awake. When the collision ends, the component removes
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class GravityButton : MonoBehaviour
{

    public GameObject[] gravObjectList;
    private int i;
    private GameObject rRobot;
    public GameObject[] gravIcons;
    public Texture gravTextureOn;
    public Texture gravTextureOff;
    public GameObject[] gravCrates;
    public Texture gravCrateTextureOn;
    public Texture gravCrateTextureOff;
    public AudioClip gravOnAudio;
    public AudioClip gravOffAudio;
    public GameObject buttonPressAnim;
    // Use this for initialization
    public void Awake()
    {
        gravObjectList = GameObject.FindGameObjectsWithTag("Crate");
        rRobot = GameObject.FindWithTag("Player");
        renderer.material.color = Color.cyan;

    }

    public void OnCollisionEnter(Collision ObjPress)
    {
        buttonPressAnim.animation.Play();
        // Turning the collider off keeps the same press from toggling gravity again.
        collider.enabled = false;

        if (GravityManager.gravityOn == false)
        {
            AudioSource.PlayClipAtPoint(gravOnAudio, transform.position, 1);
            // Null or destroyed entries in gravCrates are skipped; gravIcons entries are used
            // without a check.
            for (int i = 0; i < gravCrates.Length; i++)
                if (gravCrates[i] != null)
                    gravCrates[i].renderer.material.mainTexture = gravCrateTextureOn;

            for (int i = 0; i < gravIcons.Length; i++)
                gravIcons[i].renderer.material.mainTexture = gravTextureOn;


            GravityManager.gravityOn = true;


            // The loops above declare their own i; this loop reuses the field i instead.
            i = 0;
            for (; i < gravObjectList.Length; i += 1)
            {

                // A crate destroyed since Awake compares false here and is skipped.
                if (gravObjectList[i])
                {
                    gravObjectList[i].rigidbody.useGravity = true;
                    // WakeUp makes a sleeping body respond to the new gravity setting at once
                    // instead of staying at rest.
                    gravObjectList[i].rigidbody.WakeUp();
                }

            }
        }


        else if (GravityManager.gravityOn == true)
        {
            AudioSource.PlayClipAtPoint(gravOffAudio, transform.position, 1);
            for (int i = 0; i < gravCrates.Length; i++)
                if (gravCrates[i] != null)
                    gravCrates[i].renderer.material.mainTexture = gravCrateTextureOff;

            for (int i = 0; i < gravIcons.Length; i++)
                gravIcons[i].renderer.material.mainTexture = gravTextureOff;


            GravityManager.gravityOn = false;

            i = 0;
            for (; i < gravObjectList.Length; i += 1)
            {

                if (gravObjectList[i])
                {
                    // With gravity off, woken crates keep their current velocity but no longer
                    // fall.
                    gravObjectList[i].rigidbody.useGravity = false;
                    gravObjectList[i].rigidbody.WakeUp();
                }
            }
        }
    }

    public void OnCollisionExit()
    {
        Destroy(this);
    }
}
