/*
 * On click, resets gravity to a standard 9.8 downward, time scale and audio volume to 1, then
 * reloads the current level.
 */
using UnityEngine;

[System.Serializable]
public class FE_Butn_lvlEnd_Replay : UnityEngine.MonoBehaviour
{
    public int current_Level = default(int);
    
    public virtual void Start()
    {
    }
    
    public virtual void OnClick()
    {
        UnityEngine.Physics.gravity = new UnityEngine.Vector3(0.0f, -9.8f, 0.0f);
        current_Level = Application.loadedLevel;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.LoadLevel(current_Level);
    }
}
