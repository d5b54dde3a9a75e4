/*
 * Plays a random footballAudio clip where the ball collides: full volume on a Player-tagged
 * object, 0.2 volume on anything else.
 */
using UnityEngine;

[System.Serializable]
public class Football : MonoBehaviour
{
    public AudioClip[] footballAudio; 
	
	void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Player")
        AudioSource.PlayClipAtPoint(footballAudio[Random.Range(0, footballAudio.Length)], transform.position, 1);
        else
        AudioSource.PlayClipAtPoint(footballAudio[Random.Range(0, footballAudio.Length)], transform.position, 0.2f);
    }
}
