/*
 * A jelly pad that reacts to any collision. If enough gems were collected (counted once in Awake),
 * it plays its destroy animation, then after 0.7 s removes itself and spawns a splash. Otherwise
 * Update wobbles its scale while padScale is set. A random boing plays on contact, at most once
 * per 0.5 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JellySpring : MonoBehaviour
{
    private bool padScale;
    public AudioClip[] boingSound;
    public bool boingSoundActive;
    public float gems;
    public float gemsNeeded;
    public GameObject WaterSplashPS;

    public JellySpring()
    {
        boingSoundActive = true;
    }

    // Use this for initialization
    public void Awake()
    {
        for (int i = 0; i < sceneManager.gemsCollected.Length; i++)
            if (sceneManager.gemsCollected[i] == true)
                gems++;
    }


    public void OnCollisionEnter(Collision spaceship)
    {
        padScale = true;
        if (gems >= gemsNeeded)
            StartCoroutine(DestroyMe());
        if (boingSoundActive == true)
            StartCoroutine(BoingAudioActive());
    }

    public void Update()
    {
        if (padScale == true && gems < gemsNeeded)
        {

            // The x and y scale ping-pong between 2.0 and 2.075, while z stays 1.
            float lerp = Mathf.PingPong(Time.time, 0.075f);
            float lScale = lerp + 2.0f;
            transform.localScale = new Vector3(lScale, lScale, 1.0f);
            // A StopBounce starts every frame while bouncing; the first to finish 0.25 s later
            // clears padScale and restores scale 2.
            StartCoroutine(StopBounce());
        }
    }

    public IEnumerator OnCollisionExit()
    {
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(StopBounce());

    }

    public IEnumerator StopBounce()
    {
        yield return new WaitForSeconds(0.25f);
        padScale = false;
        transform.localScale = new Vector3(2.0f, 2.0f, 1.0f);
    }

    public IEnumerator BoingAudioActive()
    {
        AudioSource.PlayClipAtPoint(boingSound[Random.Range(0, 3)], transform.position, 0.5f);
        boingSoundActive = false;
        yield return new WaitForSeconds(0.5f);
        boingSoundActive = true;
    }
    public IEnumerator DestroyMe()
    {
        animation.Play("GemJellyBlockDestroy");
        yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
        // This still runs after Destroy, which takes effect at frame end, so the splash spawns at
        // the pad's position.
        Instantiate(WaterSplashPS, transform.position, Quaternion.identity);
    }
}
