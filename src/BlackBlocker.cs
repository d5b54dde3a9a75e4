/*
 * Runs a scene fade in which a blocker object starts fully opaque, turns transparent after a wait,
 * then turns opaque again and loads the named level. While either flag is set, Update starts a
 * fresh coroutine every frame. After its wait, each coroutine moves alpha by one frame's worth.
 * When alpha reaches zero, the fadeOut flag gives way to fadeIn. When the level to load is
 * FE_Title, the music manager found at start also fades its audio out and takes levelMusic as its
 * track number.
 */
using UnityEngine;

[System.Serializable]
public class BlackBlocker : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject blackBlocker = default(UnityEngine.GameObject);
    
    public string levelLoad = default(string);
    
    private bool fadeOut = true;
    
    private bool fadeIn = default(bool);
    
    public float fadeOutWait = 2.0f;
    
    public float fadeInWait = 2.0f;
    
    public int levelMusic = default(int);
    
    private UnityEngine.GameObject musicManage = default(UnityEngine.GameObject);
    
    public virtual void Start()
    {
        // Alpha is set to 1 so the scene opens hidden behind the blocker.
        UnityEngine.Color alphaSet = blackBlocker.renderer.material.color;
        alphaSet.a = 1;
        blackBlocker.renderer.material.color = alphaSet;
        musicManage = UnityEngine.GameObject.Find("MusicManager");
    }
    
    public virtual void Update()
    {
        if(fadeOut)
        {
            StartCoroutine_Auto(fadeOutFunc());
        }
        if(fadeIn)
        {
            StartCoroutine_Auto(fadeInFunc());
        }
    }
    
    public virtual System.Collections.IEnumerator fadeOutFunc()
    {
        yield return new WaitForSeconds(fadeOutWait);
        // A step still pending when the fade has turned back to black changes nothing.
        if(!fadeOut)
        {
            yield break;
        }
        float tempAlpha = blackBlocker.renderer.material.color.a;
        // With deltaTime 0.02, each step lowers alpha by 0.02, so about 50 completed steps bring
        // it from 1 to zero.
        tempAlpha -= Time.deltaTime * 1f;
        UnityEngine.Color tempColor = blackBlocker.renderer.material.color;
        tempColor.a = tempAlpha;
        blackBlocker.renderer.material.color = tempColor;
        if(tempAlpha<=0)
        {
            fadeIn = true;
            fadeOut = false;
        }
    }
    
    public virtual System.Collections.IEnumerator fadeInFunc()
    {
        yield return new WaitForSeconds(fadeInWait);
        float tempAlpha = blackBlocker.renderer.material.color.a;
        tempAlpha += Time.deltaTime * 1f;
        UnityEngine.Color tempColor = blackBlocker.renderer.material.color;
        tempColor.a = tempAlpha;
        blackBlocker.renderer.material.color = tempColor;
        if(tempAlpha>=1)
        {
        if((levelLoad == "FE_Title"))
        {
            ((MusicManager)musicManage.GetComponent(typeof(MusicManager))).StartCoroutine_Auto(
                ((MusicManager)musicManage.GetComponent(typeof(MusicManager))).FadeAudio(0.5f, Fade.Out));
            ((MusicManager)musicManage.GetComponent(typeof(MusicManager))).musicNum = levelMusic;
            Application.LoadLevel(levelLoad);
        }
        else
        {
            Application.LoadLevel(levelLoad);
        }
        }
    }
}
