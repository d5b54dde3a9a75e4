/*
 * On click, unpauses time, destroys the cloned music manager if one exists, and loads the world
 * choice scene.
 */
using UnityEngine;

[System.Serializable]
public class FE_Butn_lvlEnd_World : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject musicManage = default(UnityEngine.GameObject);
    
    public virtual void OnClick()
    {
        this.musicManage = UnityEngine.GameObject.Find("MusicManager(Clone)");
        UnityEngine.Time.timeScale = 1;
        if(musicManage) Object.Destroy(this.musicManage);
        Application.LoadLevel("FE_WorldChooseNGUI");
    }
}
