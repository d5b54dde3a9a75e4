using UnityEngine;

//this script currently is on clones of the star gems
public class coinScript : MonoBehaviour {
	
	public float coinSmooth=5f, coinDuration=1f, coinPickUpDistance=4f;
	public Color coinColorStart = new Color(1, 1, 0);
	public Color coinColorEnd = new Color(0, 1, 0);
	public bool coinActivated;
	Transform coinTransform;
	Vector3 coinVelocity = Vector3.zero;
	public float coinSmoothTime=0.3f;
	GameObject robotPlayer;
	Transform robotPlayerPos;
	public bool starSwoosh;

	public ParticleSystem starCollect;
	public AudioClip starCollStartAudio, starCollAudio;

	public void Awake(){
		coinTransform=transform;
		robotPlayer=GameObject.Find("robot");
		if(robotPlayer)
			robotPlayerPos=robotPlayer.transform;//this may not be needed if we destroy the object

	//this function sets the gem color based on what floor of the sphere world it is on in the Y axis for the floors
	//3 floors rateing inverted at the moment
	if(transform.position.z>=7.9f){
	renderer.material.SetColor("_Color",new Color(0,1,1));
	}
	else if(transform.position.z<0.1f){
	renderer.material.SetColor("_Color",new Color(1f,0.4f,0));
	}
	else if(transform.position.z>0.1f)
	if(transform.position.z<7.9f){
	renderer.material.SetColor("_Color",new Color(0,1,0.3f));
	}

	starSwoosh=true;
	}
//update with fixedupdate has problems, so updates are OK for now....

	public void Update () {
		if(!robotPlayer){
		GameObject g = new GameObject();//make a new object and fetch it's transform
		Transform t = g.transform;
		g.name="RobotStarStandIn";
		robotPlayer=g;
		robotPlayerPos=t;
		t.position=Movement.shipFinalPos;
		}//	END OF NON-LIVING ROBOT REFERENCE GENERIC GAMEOBJECT CREATION

	//DISTANCE VERIFIER -above is a conditional check for incase one needs be made at runtime such as the case when the 
	//supreme or player level ship is blown up
	//if the star(or hypothetically coin) is within a certain range of the player it plays it's audio and swooshes to the stars
	//otherwise it just sits and waits
	
		float distanceToPlayer=Vector2.Distance(coinTransform.position,robotPlayerPos.position);
		// Activates only within the XY pickup range and within 2 units of the robot in Z, so stars
		// on other floors stay put. Once set, it never turns off.
		if(distanceToPlayer<=coinPickUpDistance)//pick-up distance is defualt 4
			if(!(coinTransform.position.z >= robotPlayerPos.position.z+2))
			if(!(coinTransform.position.z <= robotPlayerPos.position.z-2))coinActivated=true;
			//this shit is wacky but if we are sucked into the star's floor, but one floor above or below.....it take 2 thereabouts
			
			if(coinActivated==true)
				transform.position=Vector3.SmoothDamp(transform.position, robotPlayerPos.position, ref coinVelocity, coinSmoothTime);	

			if(coinActivated==true && starSwoosh){
				// starSwoosh makes the start sound play only once per star.
				AudioSource.PlayClipAtPoint(starCollStartAudio,transform.position,10.0f );
				starSwoosh=false;
			}
	}
//----------------------------------------------
	//collectible pick-up point; destroys object and adds to the counter in the sceneManager script
	public void OnTriggerEnter(Collider coinCollision){
		if(coinCollision.tag=="Player"){
			AudioSource.PlayClipAtPoint(starCollAudio,transform.position,0.5f );
			Instantiate(starCollect, transform.position, transform.rotation);
		Destroy(this.gameObject);
		// Increments after Destroy, which still runs because Destroy takes effect at frame end.
		sceneManager.starsCollected++;
		}	
	}	
}
