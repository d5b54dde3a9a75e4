/*
 * Mine that any collision or trigger contact arms. Arming plays the explode clip once and starts
 * an ExplodeTimer-second countdown. While armed, it flashes between red and white at a rising rate
 * and grows until its x scale passes 1.2. After that its scale pulses with the flash, and when the
 * countdown ends it destroys itself and spawns both explosion objects.
 */
using UnityEngine;

public class mineScript : MonoBehaviour
{
    public GameObject mineExplosion;
    public GameObject mineExplosion2;
    public Color mineColorOne = new Color(1f, 1f, 1f); //white
    public Color mineColorTwo = new Color(1f, 0f, 0f); //red
    public bool mineTouch = false;
    public float timer = .1f;
    public float mineScaleV3 = .01f;
    public Vector3 mineScaleUp;
    public bool mineScaleBool;
    public bool mineBounceBool;
    public float timerSpeed = 1.03f;
	public AudioClip mineExplodeAudio;
    public bool playExplosion = true;
	public float ExplodeTimer = 3f;
	
    public virtual  void Awake ()
    {
        mineScaleUp = new Vector3(mineScaleV3, mineScaleV3, mineScaleV3);
    }

    public virtual  void OnCollisionEnter (Collision spaceship)
    {
        if (playExplosion)
        {
			AudioSource.PlayClipAtPoint(mineExplodeAudio, transform.position, 0.5f );
            // Later contacts still re-arm the flags but do not replay the sound.
            playExplosion = false;
        }
		
        mineTouch = true;
        mineScaleBool = true;
    }
    public virtual  void OnTriggerEnter (Collider spaceship)
    {
        if (playExplosion)
        {
			AudioSource.PlayClipAtPoint(mineExplodeAudio, transform.position, 0.5f );
            playExplosion = false;
        }
		
		mineTouch = true;
        mineScaleBool = true;
    }
	public virtual  void Update ()
	{
		if (mineTouch)
		{
			// Multiplying by timerSpeed each frame makes timer grow geometrically, so the colour
			// flips faster over time. For example, 0.1 with a 0.02 second frame becomes 0.1 × 1.03
			// + 0.02 = 0.123.
			timer = timer*timerSpeed + Time.deltaTime;
			float mineColorTiming = Mathf.PingPong(timer, 1);
			renderer.material.color = Color.Lerp(mineColorTwo, mineColorOne, mineColorTiming); 
			
			if (mineScaleBool)
			transform.localScale += mineScaleUp*Time.deltaTime;
			
			if (transform.localScale.x > 1.2)
			{
				mineScaleBool = false;
				mineBounceBool = true;
			}
			
			if (mineBounceBool)
			{
				// Scale runs from 1.3 when mineColorTiming is 0 down to 1.1 when it is 1, in step
				// with the colour cycle.
				float mineBounce = 1.3f + (-mineColorTiming*.2f);
			transform.localScale = new Vector3 (mineBounce, mineBounce, mineBounce);
			}
			
			ExplodeTimer -= Time.deltaTime;
			
			if (ExplodeTimer <= 0)
				DestroyMine();
		}
	}
	public virtual  void DestroyMine ()
	{
		mineTouch = false;
        Destroy(gameObject, 0);
        // The zero-delay Destroy still completes after this frame, so transform.position is
        // readable for both explosions.
        Instantiate(mineExplosion, transform.position, transform.rotation);
        Instantiate(mineExplosion2, transform.position, transform.rotation);                                                         
	}
}
