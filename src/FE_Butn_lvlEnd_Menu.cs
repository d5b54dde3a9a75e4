/*
 * On click, sets time back to normal speed and loads the level named by lvlLoad.
 */
using UnityEngine;

[System.Serializable]
public class FE_Butn_lvlEnd_Menu : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject robot = default(UnityEngine.GameObject);
    
    public string lvlLoad = default(string);
    
    public virtual void Start()
    {
        // Finds the first object tagged Player.
        robot = UnityEngine.GameObject.FindWithTag("Player");
    }
    
    public virtual System.Collections.IEnumerator OnClick()
    {
        yield return new WaitForSeconds(0);
        // Time scale is reset first because a paused scale of 0 would carry into the loaded level.
        Time.timeScale = 1;
        Application.LoadLevel(lvlLoad);
    }
}
