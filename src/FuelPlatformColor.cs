using UnityEngine;

[System.Serializable]
public class FuelPlatformColor : MonoBehaviour
{
	public bool refuelling;
	public float lerp = 1.0f;
	public TextMesh tm;
	public float padFuel = 20;
	
	/// <summary>
	/// Pad colour follows remaining fuel: blue only while exactly full, then green, yellow, red,
	/// black when empty.
	/// </summary>
	void Update () 
	{
       if(padFuel == 20)
           renderer.material.color = new Color(0, 0, 1);
       else if(padFuel >= 14)
           renderer.material.color = new Color(0, 1, 0);
       else if(padFuel >= 7)
           renderer.material.color = new Color(1, 1, 0);
       else if(padFuel >= 1)
           renderer.material.color = new Color(1, 0, 0);
       else if(padFuel <= 0)
           renderer.material.color = new Color(0, 0, 0);
	}
	void OnCollisionEnter(Collision otherObject) 
	{
		print ("Collided");
        // Measured before topping up, so it is the space the ship had free on arrival.
        float emptyFuel = Movement.shipFuelTotal - Movement.shipFuelCurrent;
       // The ship takes the pad's fuel up to its total.
       Movement.shipFuelCurrent = Mathf.Clamp(Movement.shipFuelCurrent + padFuel, 0, Movement.shipFuelTotal);
       if(emptyFuel >= 0 && padFuel > 0)
       {
       // Pad loses what the ship had free, clamped to 0..20; e.g. pad 20, ship 100 of 110
       // leaves 10, and a full ship leaves the pad as it is.
       padFuel -= emptyFuel;
           padFuel = Mathf.Clamp(padFuel, 0, 20);
           print ("Remaining PadFuel = " + padFuel);
           tm.text = "Remaining Fuel = " + padFuel.ToString("f2");
       }
       else
       {
           padFuel = 0;
           print ("No Pad Fuel remaining");
           tm.text = "No Fuel remaining";
       }
       refuelling = true;
		}
		
	void OnCollisionExit (Collision otherObject)
    {
       print ("No longer in contact with " + otherObject.transform.name); 
       refuelling = false;
    }
}
