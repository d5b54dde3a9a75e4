using UnityEngine;

/// <summary>
/// Start is empty, so this component does nothing at runtime.
/// </summary>
public class playPrefsLoader : MonoBehaviour
{
	// Use this for initialization
	public virtual  void  Start ()
	{
	}
}
