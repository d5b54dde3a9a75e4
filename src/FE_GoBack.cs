/*
 * On click, loads the scene named FE_title.
 */
using UnityEngine;

[System.Serializable]
public class FE_GoBack : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void OnClick()
    {
        Application.LoadLevel("FE_title");
    }
}
