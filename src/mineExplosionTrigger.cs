/*
 * Expanding explosion sphere that grows every frame and removes itself once its x scale passes 8.
 * If it struck the robot first, it kills the robot. On removal it then waits 1.5 seconds, reloads
 * the level and loads FE_EndRotate on top of it.
 */
using UnityEngine;
using System.Collections;

public class mineExplosionTrigger : MonoBehaviour
{
	public Vector3 Scale;
    public float scrollSpeed = 1.5f;
    public GameObject playerDeathPS;
    public GameObject playerDeathBitsPS;
	GameObject robotObj;
    Movement robotObjScript;	
	/// <summary>
	/// Cleared only in the robot case, so the hidden sphere stops growing while it waits.
	/// </summary>
	bool scaleActive = true;
    public bool playerAndScale;
	
    public virtual  void Awake ()
    {
        playerAndScale = false;
        Scale = new Vector3(2f, 2f, 2f);
		robotObj = GameObject.Find("robot");
		if (robotObj)
		robotObjScript = (Movement)robotObj.GetComponent(typeof(Movement));	
    }
	
	public virtual  void Update ()
	{
		if(scaleActive)
		transform.localScale += new Vector3(16f,16f,16f)*Time.deltaTime;
		
		// Starts RemoveSphere again every frame while x is above 8. In the robot case, the first
		// run zeroes the scale and stops growth, so later frames do not start it again.
		if(transform.localScale.x > 8)
		StartCoroutine(RemoveSphere());
	}

    public virtual  void OnCollisionEnter (Collision other)
    {
        if (other.gameObject == robotObj)
        {
            // Tells RemoveSphere to reload the level instead of just vanishing.
            playerAndScale = true;
			Movement.shipFinalPos = robotObj.transform.position;                    
			StartCoroutine(robotObjScript.BumpAudio());                                               
            Destroy(robotObj);
            // The robot is destroyed only at the end of the frame, so its position is still valid
            // for both effects.
            Instantiate(playerDeathPS, robotObj.transform.position, transform.rotation);
            Instantiate(playerDeathBitsPS, robotObj.transform.position, Quaternion.identity);		                                                                          
        }
    }

    public virtual  IEnumerator RemoveSphere ()
    {
        if (playerAndScale == true)
        {
            scaleActive = false;
            transform.localScale = Vector3.zero;
            yield return new WaitForSeconds(1.5f);
            Application.LoadLevel(Application.loadedLevel);
			Application.LoadLevelAdditive("FE_EndRotate");
            Destroy(gameObject);          
        }
        else
        Destroy(gameObject);
    }   
}
