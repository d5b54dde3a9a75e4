/*
 * Holds progress in static arrays shared by all scripts: star counts, activation flags and totals
 * for 73 levels, plus nine gem flags. Static values outlive level loads, and Awake resets only
 * starsCollected.
 */
using UnityEngine; 

public class sceneManager : MonoBehaviour
{	
	public static int[] starsCollLevel = new int[73];
	public static int[] prevBestCollStars = new int[73];
	public static bool[] lvlActivated = new bool[73];
	public static int[] totalLvlStars = new int[73];
	
	public static bool[] gemsCollected = new bool[9];
	
	
	public static int totalStarsCollected;
	public static int starsCollected;
	
	public virtual  void Awake ()
	{
		starsCollected = 0;
	}

    public virtual  void Update ()
    {

    }
}    
