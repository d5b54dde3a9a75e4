using UnityEngine;

/// <summary>
/// Start is empty, so this component has no behaviour.
/// </summary>
public class modeGoodEvilText : MonoBehaviour
{
	// Use this for initialization
	public virtual  void  Start ()
	{
	}
}
