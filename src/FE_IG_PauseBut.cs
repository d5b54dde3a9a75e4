/// <summary>
/// Pauses or resumes the game from a button click by freezing or restoring time and showing or
/// hiding the pause menu. Start clears the flag and looks up several scene objects by name.
/// </summary>
[System.Serializable]
public class FE_IG_PauseBut : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject menuPause = default(UnityEngine.GameObject);
    
    public bool pauseActive = default(bool);
    
    private UnityEngine.GameObject roboRing = default(UnityEngine.GameObject);
    
    private UnityEngine.GameObject backgroundPause = default(UnityEngine.GameObject);
    
    private UnityEngine.GameObject mapCam = default(UnityEngine.GameObject);
    
    private UnityEngine.GameObject robot = default(UnityEngine.GameObject);
    
    public virtual void Start()
    {
        // Clearing the flag here makes the first click always pause, whatever the Inspector holds.
        pauseActive = false;
        backgroundPause = UnityEngine.GameObject.Find("BackgroundPause");
        mapCam = UnityEngine.GameObject.Find("Map Camera");
        roboRing = UnityEngine.GameObject.Find("RoboRing");
        robot = UnityEngine.GameObject.Find("robot");
    }
    
    /// <summary>
    /// Each click toggles the pause: time stops and the pause menu shows, or both come back.
    /// </summary>
    public virtual void OnClick()
    {
        pauseActive = !pauseActive;
        UnityEngine.Time.timeScale = pauseActive ? 0 : 1;
        menuPause.SetActive(pauseActive);
    }
}
