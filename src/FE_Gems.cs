/*
 * Shows the gem only if sceneManager marks its gemNumber as collected, and removes it at start
 * otherwise. The rotation loops, starting fast and slowing toward speed 1, while the color swings
 * between two colors.
 */
using UnityEngine;

[System.Serializable]
public class FE_Gems : UnityEngine.MonoBehaviour
{
    public UnityEngine.Color colorOne = new UnityEngine.Color(1.0f, 0.0f, 0.0f);
    
    public UnityEngine.Color colorTwo = new UnityEngine.Color(1.0f, 0.0f, 1.0f);
    
    public float animSlowDown = 15.0f;
    
    public int gemNumber = default(int);
    
    public virtual void Start()
    {
        animation["GemRotation"].speed = animSlowDown;
        animation.wrapMode = WrapMode.Loop;
        if (!sceneManager.gemsCollected[gemNumber])
        {
            this.gameObject.active = false;
            Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Update()
    {
        if (animSlowDown > 0)
        {
            animSlowDown -= 5 * Time.deltaTime;
            animation["GemRotation"].speed = animSlowDown;
            // Starting from 15 and slowing by 5 per second, the speed falls below 1.1 after about
            // 2.8 s, and from then on it is set to exactly 1.
            if(animation["GemRotation"].speed < 1.1f)animation["GemRotation"].speed = 1;
        }
        // PingPong runs from 0 to 0.75 and back, so colorTwo is never fully reached.
        float lerp = Mathf.PingPong(Time.time, 0.75f);
        renderer.material.color = UnityEngine.Color.Lerp(colorOne, colorTwo, lerp);
    }
}
