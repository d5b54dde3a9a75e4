/*
 * The cake squash plays out as a timed chain of coroutines. Once the trigger starts the breakage,
 * the cream-eating object is removed after 0.35 s, and a cream explosion and crate-break effect
 * spawn. 0.1 s later the splat sound plays and the giant crate is destroyed. 0.35 s after the
 * spawn, the enemy rig takes the splat material and this object is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GiantCrateSquash : MonoBehaviour
{
    public GameObject cakeSquash;
    public GameObject crateBreakPS;
    public GameObject creamExplosion;
    public GameObject giantCrate;
    public AudioClip cakeSquashSFX;
    public AudioClip splatExplodeSFX;
    public GameObject creamEating;
    public GameObject enemyRig;
    public Material enemySplatMat;
    /// <summary>
    /// Ensures FullBreakage runs once even when several colliders enter the trigger.
    /// </summary>
    private bool breakageStarted;

    // Use this for initialization
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // Squash sound and animation are skipped if the animation is already running, and breakage
        // is started on the first entry only.
        if (!cakeSquash.animation.isPlaying)
        {
            AudioSource.PlayClipAtPoint(cakeSquashSFX, transform.position, 1);
            cakeSquash.animation.Play("CakeSquashAnim");
        }
        if (!breakageStarted)
        {
            breakageStarted = true;
            StartCoroutine(FullBreakage());
        }

    }

    public IEnumerator FullBreakage()
    {
        yield return new WaitForSeconds(0.35f);

        Destroy(creamEating);
        // The cream explosion appears 20 units above this trigger.
        Instantiate(creamExplosion, transform.position + new Vector3(0, 20, 0), transform.rotation);
        StartCoroutine(SplatAudio());
        Instantiate(crateBreakPS, giantCrate.transform.position, transform.rotation);
        StartCoroutine(FaceCream());

    }

    public IEnumerator FaceCream()
    {
        yield return new WaitForSeconds(0.35f);

        enemyRig.renderer.material = enemySplatMat;
        Destroy(gameObject);
    }

    public IEnumerator SplatAudio()
    {
        yield return new WaitForSeconds(0.1f);
        AudioSource.PlayClipAtPoint(splatExplodeSFX, transform.position, 0.75f);
        Destroy(giantCrate);
    }
}
