/*
 * Loads the build index after the level it woke in when this object's collider is clicked. The
 * click is checked with a main-camera raycast limited to 100 units.
 */
using UnityEngine;

public class guiLoadNextLevel : MonoBehaviour
{
	public int current_Level;	
	// Use this for initialization
	public virtual  void Awake ()
	{
		// Read once, so the target is fixed at one past the level that was loaded at Awake.
		current_Level = Application.loadedLevel;
	}
	
	// Update is called once per frame
	public virtual  void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
		    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		    RaycastHit hit = new RaycastHit ();
		    if (GetComponent<Collider>() && GetComponent<Collider>().Raycast (ray, out hit, 100))
		        OnMouseDown();
		}
	}
	
	public virtual  void OnMouseDown ()
	{
		Application.LoadLevel(current_Level + 1);
	}
}
