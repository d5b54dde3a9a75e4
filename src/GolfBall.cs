/*
 * Plays a collision sound: one of the first three clips at full volume on a Player hit, otherwise
 * the first clip at 0.2.
 */
using UnityEngine;

[System.Serializable]
public class GolfBall : MonoBehaviour
{
    public AudioClip[] golfballAudio;

    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
            AudioSource.PlayClipAtPoint(golfballAudio[Random.Range(0, 3)], transform.position, 1);
        else
            AudioSource.PlayClipAtPoint(golfballAudio[0], transform.position, 0.2f);
    }
}
