using UnityEngine;

//this is an invisilbe collider that is over the logo and described in the game instructions
//this script once played the splash screen, but is now the menu gui that allows entrance into the level select screen
//this script is on a tilemap, but it shouldn't have to stay there.
//anywhere else changing or damaging the tilemap shouldn't affect this level choice
public class guiLoadMenu : MonoBehaviour {

	public GameObject MusicManager;
	
	// Use this for initialization
	public void Awake () {
		// Finds the instantiated music object by its clone name; null if missing, which leaves
		// Destroy with nothing to remove.
		MusicManager = GameObject.Find("MusicManager(Clone)");
	}
	//changed for ios
	public void Update() {
		// Raycasts the tap or click against this collider by hand; on touch devices OnMouseDown
		// may not fire by itself.
		if (Input.GetMouseButtonDown(0)) {
		Ray rayScreen = Camera.main.ScreenPointToRay(Input.mousePosition);//convert point o ray
		RaycastHit hitOccurance;//things are raycast hitting cast something?
		
		// Ignores hits beyond 100 units.
		if (collider && collider.Raycast(rayScreen, out hitOccurance, 100.0f))//if there is a collider (suffix) and if when the collision happens read the prefix in between the parenthesis
			OnMouseDown();//call your function
		}
	}

	//load the level and delete the music so it can transition from levels and be nice looping music
	public void OnMouseDown(){
		// Destroying the music first lets the next scene start its own loop.
		Destroy(MusicManager);
		Application.LoadLevel("FE_LevelChoose");
	}
}
