/*
 * A door that opens only for the Player once enough gems are collected. Awake counts the true
 * entries in sceneManager.gemsCollected, so the count is fixed when the scene loads. A qualifying
 * hit plays the door animation and sound and removes this collider. One second later the star and
 * break effects spawn and postRemove is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GingerLockDoor : MonoBehaviour
{
    public float gems;
    public float gemsNeeded;
    public GameObject collisionBreak;
    public GameObject starsExplode;
    public GameObject postRemove;
    public GameObject doorSwingOpen;
    public AudioClip doorOpenSFX;

    // Use this for initialization
    public void Awake()
    {
        for (int i = 0; i < sceneManager.gemsCollected.Length; i++)
            if (sceneManager.gemsCollected[i] == true)
                gems++;
    }


    public void OnCollisionEnter(Collision spaceship)
    {

        if ((spaceship.transform.tag == "Player") && (gems >= gemsNeeded))
        {
            doorSwingOpen.animation.Play("GingerBreadDoorOpen");
            AudioSource.PlayClipAtPoint(doorOpenSFX, transform.position, 1);
            Destroy(collider);
            StartCoroutine(DestroyMe());
        }
    }

    public IEnumerator OnCollisionExit()
    {
        yield return new WaitForSeconds(0.25f);

    }

    public IEnumerator DestroyMe()
    {
        yield return new WaitForSeconds(1.0f);
        Instantiate(starsExplode, transform.position, Quaternion.identity);
        Instantiate(collisionBreak, transform.position, Quaternion.identity);
        Destroy(postRemove);
    }
}
