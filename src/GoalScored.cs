/*
 * Awake hides every Coin-tagged object. When Football_PF enters the trigger, StarReveal enables
 * the camera mover, shows the coins again, plays this object's audio and removes this component.
 * Any entering collider also detaches eventTarget and moves it to (12, 14, -25).
 */
using UnityEngine;

[System.Serializable]
public class GoalScored : MonoBehaviour
{

    public GameObject[] starsOn;
    public int i;
    public GameObject cameraMove;
    public GameObject eventTarget;

    public void Awake()
    {

        starsOn = GameObject.FindGameObjectsWithTag("Coin");
        for (i = 0; i < starsOn.Length; i += 1)
        {
            starsOn[i].SetActive(false);
        }

    }

    public void OnTriggerEnter(Collider footBallColl)
    {

        if (footBallColl.name == "Football_PF")
        {
            StarReveal();
            audio.Play();
        }

        eventTarget.transform.parent = null;
        eventTarget.transform.position = new Vector3(12.0f, 14.0f, -25.0f);

    }



    public void StarReveal()
    {
        cameraMove.SetActive(true);

        i = 0;
        while (i < starsOn.Length)
        {

            starsOn[i].SetActive(true);
            // Destroy is deferred to frame end, so the loop completes and the caller's audio.Play
            // still runs.
            if (i + 1 == starsOn.Length)
                Destroy(this);


            i++;

        }
    }
}
