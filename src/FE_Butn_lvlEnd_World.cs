using UnityEngine;

[System.Serializable]
public class FE_Butn_lvlEnd_World : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject MusicManager = default(UnityEngine.GameObject);
    
    public virtual void OnClick()
    {
        // Destroys the copied music manager so that loading the world screen does not keep its
        // music.
        this.MusicManager = UnityEngine.GameObject.Find("MusicManager(Clone)");
        UnityEngine.Time.timeScale = 1;
        if(MusicManager) Object.Destroy(this.MusicManager);
        Application.LoadLevel("FE_WorldChooseNGUI");
    }
}
