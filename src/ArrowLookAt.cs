/// <summary>
/// Turns this object every frame to face the scene object named PlatformEnd, whose transform is
/// looked up once at start.
/// </summary>
[System.Serializable]
public class ArrowLookAt : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject PlatformEnd = default(UnityEngine.GameObject);
    private UnityEngine.Transform PlatformEndPos = default(UnityEngine.Transform);
    
    public virtual void Start()
    {
        PlatformEnd = UnityEngine.GameObject.Find("PlatformEnd");
        // Cached here so Update avoids a scene search.
        PlatformEndPos = PlatformEnd.transform;
    }
    
    public virtual void Update()
    {
        this.transform.LookAt(PlatformEndPos);
    }
}
