using UnityEngine;

[System.Serializable]
public class FE_Butn_lvlEnd_Next : UnityEngine.MonoBehaviour
{
    public int current_Level = default(int);
    
    private UnityEngine.GameObject musicManage = default(UnityEngine.GameObject);
    
    /// <summary>
    /// Restores what Replay restores, then loads the level after the loaded one.
    /// </summary>
    public virtual System.Collections.IEnumerator OnClick()
    {
        yield return new WaitForSeconds(0);
        UnityEngine.Physics.gravity = new UnityEngine.Vector3(0.0f, -9.8f, 0.0f);
        current_Level = Application.loadedLevel;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.LoadLevel(current_Level + 1);
    }
}
