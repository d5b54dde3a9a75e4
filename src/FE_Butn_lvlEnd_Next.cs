using UnityEngine;

[System.Serializable]
public class FE_Butn_lvlEnd_Next : UnityEngine.MonoBehaviour
{
    public int current_Level = default(int);
    
    private UnityEngine.GameObject musicManage = default(UnityEngine.GameObject);
    
    /// <summary>
    /// Only yields once, and current_Level and musicManage stay unused.
    /// </summary>
    public virtual System.Collections.IEnumerator OnClick()
    {
        yield return new WaitForSeconds(0);
    }
}
