/// <summary>
/// Plays the assigned clip at full volume at this object's position whenever any collision begins.
/// </summary>
[System.Serializable]
public class BallBounce : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip ballSound = default(UnityEngine.AudioClip);
    
    public virtual void OnCollisionEnter()
    {
        ManyBalls();
    }
    
    public virtual void ManyBalls()
    {
        UnityEngine.AudioSource.PlayClipAtPoint(ballSound, this.transform.position, 1.0f);
    }
}
