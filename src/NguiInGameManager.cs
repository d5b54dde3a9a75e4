/*
 * On start, additively loads the FE_InGameNGUI scene alongside the current one.
 */
using UnityEngine;

[System.Serializable]
public class NguiInGameManager : MonoBehaviour {
	
	public virtual void Start() {
		Application.LoadLevelAdditive("FE_InGameNGUI");
	}
}
