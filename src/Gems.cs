/*
 * A collectible gem that spins fast and slows down, pulses between two colours, and on touching
 * the Player marks its slot in sceneManager.gemsCollected, saves that array to PlayerPrefs and
 * destroys itself. Its slot index is copied at Start from the chestOpen component on chestWooden.
 */
using UnityEngine;

[System.Serializable]
public class Gems : MonoBehaviour 
{
 public AudioClip gemCollect;
 public Color colorOne = new Color(1.0f, 0, 0);
 public Color colorTwo = new Color(1.0f, 0, 1.0f);
 public float animSlowDown = 15.0f; 
 public int gemNumber;
 public ParticleSystem starPS;
	
	void Start () 
	{
	animation["GemRotation"].speed = animSlowDown;
	animation.wrapMode = WrapMode.Loop;
	gemNumber = ((chestOpen)GameObject.Find("chestWooden").GetComponent(typeof(chestOpen))).gemNumber;	
	if(starPS)
	InvokeRepeating("StarSpawnPS", 0, 0.5f);
  
	}
	
	void Update () 
	{

  
    if(animSlowDown > 0)
	{
	 // Speed drops by 5 per second; from 15 it falls below 1.1 after about 2.8 s and is then held
	 // at 1, and updates stop once animSlowDown reaches 0.
	 animSlowDown -= 5 * Time.deltaTime;
	 animation["GemRotation"].speed = animSlowDown;
	 if(animation["GemRotation"].speed < 1.1f)
	 animation["GemRotation"].speed = 1.0f;
	}

	// PingPong stays within 0 to 0.75, so the colour never fully reaches colorTwo.
	float lerp = Mathf.PingPong(Time.time, 0.75f);

    renderer.material.color = Color.Lerp(colorOne, colorTwo, lerp);
	}
    public void OnCollisionEnter(Collision x)
   {
	 if(x.gameObject.tag == "Player") 
	 {
	 AudioSource.PlayClipAtPoint(gemCollect, transform.position, 1);
	 sceneManager.gemsCollected[gemNumber] = true;
	 PlayerPrefsX.SetBoolArray("gemsCollected", sceneManager.gemsCollected);
	 Destroy(gameObject);
	 }
   }
   
   public void StarSpawnPS()
   {
	Instantiate(starPS, transform.position, Quaternion.identity);	
	}
}
