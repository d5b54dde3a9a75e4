using UnityEngine;
using System.Collections;

[System.Serializable]
public class MusicManager : MonoBehaviour {
	
	public float fadeTime = 4.0f;
	static public float maxMusicVolume = 1.0f;
	public AudioClip[] music;
	public int musicNum = 0;
	
	public virtual void Awake() {
		
		// The saved musicOnOff value sets the ceiling for every fade, with 1 used when nothing is
		// saved.
		maxMusicVolume = PlayerPrefs.GetFloat("musicOnOff", 1.0f);
		
		// The music object survives scene loads so playback continues between levels.
		DontDestroyOnLoad(transform.gameObject);
		((AudioSource)GetComponent(typeof(AudioSource))).volume = maxMusicVolume;
	}
	
	public virtual void Start() {
		StartCoroutine(FadeAudio(fadeTime, Fade.In));
	}
	
	/// Fades the audio over a certain amount of time, and fade in or out.
	public virtual IEnumerator FadeAudio(float timer, Fade fadeType) {
		// Fade in goes from 0 to the saved music volume and fade out goes the reverse; i climbs by
		// 1/timer per second, so a 4-second fade needs 4 seconds.
		float start = fadeType == Fade.In ? 0.0f : maxMusicVolume;
		float end = fadeType == Fade.In ? maxMusicVolume : 0.0f;
		float i = 0.0f;
		float step = 1.0f/timer;
		
		
		while (i <= 1.0f) {
			i += step * Time.deltaTime;
			audio.volume = Mathf.Lerp(start, end, i);
			yield return null;//Wait until next frame!!!
			// When fading out drops below 0.1 the next clip starts with its own fade in, and this
			// fade out ends.
			if ((fadeType == Fade.Out) && (audio.volume < 0.1f)) {
				//fade audio out
				AudioSwap();
				yield break;
			}
		}
	}
	
	public virtual void AudioSwap() {
		audio.clip = music[musicNum]; //Play Next Clip
		audio.Play();
		StartCoroutine(FadeAudio(fadeTime, Fade.In));
	}
}
