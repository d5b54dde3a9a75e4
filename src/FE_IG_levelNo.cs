/*
 * Shows the build index of the loaded level as text on this object's UILabel.
 */
using UnityEngine;

[System.Serializable]
public class FE_IG_levelNo : UnityEngine.MonoBehaviour
{
    public int storedLevel = default(int);
    
    public  virtual void Awake()
    {
        storedLevel = Application.loadedLevel;
    }
    
    public virtual void Start()
    {
        this.gameObject.GetComponent<UILabel>().text = ""+storedLevel;
    }
}
