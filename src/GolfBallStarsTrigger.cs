/*
 * Hides the assigned starsOn objects at Awake. When a collider carrying GolfBall enters the
 * trigger, it plays the hole sound, shows every star and destroys this GameObject.
 */
using UnityEngine;

[System.Serializable]
public class GolfBallStarsTrigger : MonoBehaviour
{


    public GameObject[] starsOn;
    public AudioClip golfHoleAudio;
    private int i;


    // Use this for initialization
    public void Awake()
    {
        i = 0;
        for (; i < starsOn.Length; i += 1)
        {
            starsOn[i].SetActive(false);
        }
    }

    public void OnTriggerEnter(Collider golfBallColl)
    {
        // Only the golf ball dropping into the hole reveals the stars.
        if (golfBallColl.GetComponent(typeof(GolfBall)))
        {
            AudioSource.PlayClipAtPoint(golfHoleAudio, transform.position, 1);
            StarReveal();
        }
    }

    public void StarReveal()
    {
        i = 0;
        while (i < starsOn.Length)
        {

            starsOn[i].SetActive(true);
            // Destruction is queued at the last index, after every star is enabled; with an empty
            // array it never happens.
            if (i + 1 == starsOn.Length)
                Destroy(gameObject);

            i++;

        }
    }
}
