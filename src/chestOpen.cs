using UnityEngine;
using System.Collections;

//this script goes on the chest level object

public class chestOpen : MonoBehaviour {

	//reward for opening these chests.......a gem
	public GameObject gem;
	public ParticleSystem particleAppear;
	public Transform gemPos;
	public AudioClip chestOpenAudio;//this function/audio plays when the robot destroys the chest
	/// <summary>
	/// Index into sceneManager.gemsCollected; it must be within that array's range.
	/// </summary>
	public int gemNumber;
	bool gemSaveState=true,gemAudioBool=true;

	public void Awake(){
		gemPos=transform.Find("_GemAnim");//the _GemAnim has to be in the chest structure or this will break
		if(sceneManager.gemsCollected[gemNumber]==true){
			// A gem that was already collected leaves the chest opened on load.
			gemSaveState=false;//if the gem at gemNumber already collected, it stays open(regardless of level reload)
		}
	}

	//this sets the time of the animation to 1sec and plays it so if the gem was already opened it wont animate
	public void Start(){
		if(gemSaveState==false){
			// Jumps to one second in the clip to show the opened pose without playing the
			// animation.
			animation["chestOpenAnim"].time=1;
			animation.Play();
			// Removes only this script, so the chest can't give a gem again.
			Destroy(this);
		}
	}
	//when the robot interacts with the chest (if it hasn't been collected yet) the chest plays it's animation and we drop the gem
	public void OnCollisionEnter(Collision x){
		// gemSaveState never changes on a hit; repeats are stopped because GemSpawn destroys this
		// script, but hits within the one-second wait still restart the animation and start
		// another GemSpawn.
		if(x.gameObject.name=="robot" && gemSaveState==true){
			animation.Play();
			
			StartCoroutine(GemSpawn());
			PlayGemAudio();
		}
	}

	//this function times the gem and particle to appear when the chest opens, on the IF statement so it wont repeat for each collision
	public IEnumerator GemSpawn(){
		// One second lets the opening animation play before the gem appears.
		yield return new WaitForSeconds(1f);
			Instantiate(gem, gemPos.position, gemPos.rotation);
			Instantiate(particleAppear,gemPos.position,gemPos.rotation);
		Destroy(this);
	}

	//this adds the chestOpen Audio, on the if statement so it doesn't overlap the sound; the sound is louder than the Gem pickup sound
	public void PlayGemAudio(){
		// Plays once, even if several hits land before the script is destroyed.
		if(gemAudioBool==true){
			AudioSource.PlayClipAtPoint(chestOpenAudio, transform.position, 1.0f);//play and adjust the call of this function
			gemAudioBool=false;
		}
	}

}
