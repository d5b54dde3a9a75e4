/// <summary>
/// Plays the swoosh clip at this object's position whenever any collider enters its trigger.
/// </summary>
[System.Serializable]
public class ClothSheet : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip clothSwoosh = default(UnityEngine.AudioClip);
    
    public virtual void OnTriggerEnter()
    {
        UnityEngine.AudioSource.PlayClipAtPoint(clothSwoosh, this.transform.position);
    }
}
