using UnityEngine;

/// <summary>
/// Each physics step, pulls this rigidbody toward a player target while it is in range, and
/// attaches this object's hinge joint to the target's rigidbody once it is close enough.
/// </summary>
[System.Serializable]
public class BallDragScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform playerTarget = default(UnityEngine.Transform);
    
    public UnityEngine.Rigidbody playerTargetRB = default(UnityEngine.Rigidbody);
    
    public float ballDragMoveDistance = 6.0f;
    
    public float ballDragGrabDistance = 0.3f;
    
    public float ballDragMoveDistMultiplier = 20.0f;
    
    private UnityEngine.Transform ballTransform = default(UnityEngine.Transform);
    
    private UnityEngine.Vector3 ballDragVelocity = UnityEngine.Vector3.zero;
    
    public float ballDragSmoothTime = 0.3f;
    
    public  virtual void Awake()
    {
        ballTransform = this.transform;
    }
    
    public virtual void FixedUpdate()
    {
        // Vector2 distance counts only x and y, so any gap in z is ignored.
        float distMove = Vector2.Distance(ballTransform.position, playerTarget.position);
        Vector3 targetMove = default(Vector3);
        if(distMove<=ballDragMoveDistance)
        {
            targetMove = playerTarget.transform.position - ballTransform.position;
        }
        // Force scales with the offset: a target 2 units away with multiplier 20 gives force 40.
        // Out of range the offset stays zero, so no force is added.
        this.rigidbody.AddForce((targetMove) * ballDragMoveDistMultiplier);
        if(distMove<=ballDragGrabDistance)
        {
            this.hingeJoint.connectedBody = playerTargetRB;
        }
    }
}
