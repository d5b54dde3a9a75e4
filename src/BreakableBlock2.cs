/// <summary>
/// Destroys this block at once, and logs the speed, when the object named robot stays in contact
/// while moving right faster than 2 units per second.
/// </summary>
[System.Serializable]
public class BreakableBlock2 : UnityEngine.MonoBehaviour
{
    public bool bounceAway = default(bool);
    
    public virtual void Start()
    {
    }
    
    public virtual void OnCollisionStay(UnityEngine.Collision spaceship)
    {
        if((spaceship.gameObject.name == "robot"))
        {
            if((spaceship.rigidbody.velocity.x>2))
            {
                UnityEngine.Object.Destroy(this.gameObject, 0);
                UnityEngine.Debug.Log(spaceship.rigidbody.velocity.x);
            }
        }
    }
}
