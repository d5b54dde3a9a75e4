[System.Serializable]
public class FE_Butn_lvlEnd_Map : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject mapCam = default(UnityEngine.GameObject);
    
    private UnityEngine.GameObject roboRing = default(UnityEngine.GameObject);
    
    public UnityEngine.GameObject menuPause = default(UnityEngine.GameObject);
    
    public virtual void Start()
    {
        // These lookups run by name. Any that are missing stay null.
        mapCam = UnityEngine.GameObject.Find("Map Camera");
        roboRing = UnityEngine.GameObject.Find("RoboRing");
    }
    
    /// <summary>
    /// Hides the pause menu so the map camera is in view; the pause button resumes.
    /// </summary>
    public virtual void OnClick()
    {
        menuPause.SetActive(false);
    }
}
