/*
 * A camera that starts at playerCamPos, glides toward the fixed point (8, 14, -25) with
 * SmoothDamp, and then destroys its own GameObject. FixedUpdate starts a new Wait coroutine on
 * every step until the first one finishes. After 3 s zoomedOut turns true, and the next step
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GoalCamera : MonoBehaviour
{

    public GameObject playerCamPos;

    public float smoothTime;
    private Vector3 velocity;
    public bool zoomedOut;

    /// <summary>
    /// Constructor defaults apply unless serialized values override them.
    /// </summary>
    public GoalCamera()
    {
        smoothTime = 0.3f;
        velocity = Vector3.zero;
    }

    // Use this for initialization
    public void Awake()
    {
        transform.position = playerCamPos.transform.position;
        zoomedOut = false;
    }

    // Update is called once per frame
    public void FixedUpdate()
    {

        if (zoomedOut == false)
        {
            Vector3 point = new Vector3(8, 14, -25);
            transform.position = Vector3.SmoothDamp(transform.position, point, ref velocity, smoothTime);
            StartCoroutine(Wait());
        }


        if (zoomedOut == true)
            DestroyMe();

    }

    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(3.0f);
        zoomedOut = true;

    }

    public void DestroyMe()
    {
        Destroy(gameObject);


    }
}
