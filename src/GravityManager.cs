/*
 * Sets the scene's starting gravity. Awake copies gravityOnAtSpawn into the static gravityOn flag
 * that GravityButton reads and flips, and finds the Player if rRobot is unset. It then applies the
 * matching crate and icon textures and sets useGravity on every Crate-tagged rigidbody, waking
 * each one.
 */
using UnityEngine;

[System.Serializable]
public class GravityManager : MonoBehaviour
{

    public GameObject[] gravObjectList;
    private int i;
    public bool gravityOnAtSpawn;
    public GameObject rRobot;
    public GameObject[] gravIcons;
    public Texture gravTextureOn;
    public Texture gravTextureOff;
    public GameObject[] gravCrates;
    public Texture gravCrateTextureOn;
    public Texture gravCrateTextureOff;
    /// <summary>
    /// Being static, the flag outlives scene loads and is reset by each GravityManager's Awake.
    /// </summary>
    public static bool gravityOn = true;

    /// <summary>
    /// Gravity defaults to on unless the Inspector value overrides it.
    /// </summary>
    public GravityManager()
    {
        gravityOnAtSpawn = true;
    }

    // Use this for initialization
    public void Awake()
    {
        gravObjectList = GameObject.FindGameObjectsWithTag("Crate");
        gravityOn = gravityOnAtSpawn;
        if (rRobot == null)
            rRobot = GameObject.FindWithTag("Player");

        if (gravityOn == true)
        {

            for (int i = 0; i < gravCrates.Length; i++)
                gravCrates[i].renderer.material.mainTexture = gravCrateTextureOn;

            for (int i = 0; i < gravIcons.Length; i++)
                gravIcons[i].renderer.material.mainTexture = gravTextureOn;

            i = 0;
            for (; i < gravObjectList.Length; i += 1)
            {

                // A Crate-tagged object that compares false is skipped here.
                if (gravObjectList[i])
                {
                    gravObjectList[i].rigidbody.useGravity = true;
                    gravObjectList[i].rigidbody.WakeUp();
                }

            }
        }

        else if (gravityOn == false)
        {

            for (int i = 0; i < gravCrates.Length; i++)
                gravCrates[i].renderer.material.mainTexture = gravCrateTextureOff;
            for (int i = 0; i < gravIcons.Length; i++)
                gravIcons[i].renderer.material.mainTexture = gravTextureOff;

            i = 0;
            for (; i < gravObjectList.Length; i += 1)
            {

                if (gravObjectList[i])
                {
                    gravObjectList[i].rigidbody.useGravity = false;
                    gravObjectList[i].rigidbody.WakeUp();
                }
            }
        }
    }
}
