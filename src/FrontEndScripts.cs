/*
 * Menu and title-screen behaviours for level select, world select, music toggle, title animation
 * and save-data resets. All of them share state through static arrays on sceneManager, indexed by
 * level number; the loops here group levels 1–24, 25–48 and 49–72 into worlds one to three. Star
 * counts, best scores, unlocked levels and gems are written back with PlayerPrefsX and PlayerPrefs
 * under fixed keys. Music changes go through a GameObject named "MusicManager", which each script
 * looks up in Start, so it must exist in the scene by then. Scene changes use
 * Application.LoadLevel, often after a short wait in a coroutine.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FE_LevelLoaderManager2 : MonoBehaviour
{
	public int screenWidth;

	public int screenHeight;

	public GameObject musicStarter;

	public Texture2D starTex;

	/// <summary>
	/// Screen size is read once here and used for every rectangle in OnGUI, so a later resolution
	/// change does not move the buttons.
	/// </summary>
	public virtual void Awake()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	public virtual void OnGUI()
	{
		// The warm tint set here applies to the four level buttons and their star boxes until the
		// colour changes to red further down.
		GUI.contentColor = new Color(1f, 0.8f, 0.4f);
		// Each button is 120 wide and placed at a fraction of the screen width minus 60, which
		// centres it on that fraction; on an 800-pixel screen this one spans x 100 to 220.
		if (GUI.Button(new Rect(screenWidth * 0.2f - 60, screenHeight * 0, 120, 40), "Level Twenty One"))
		{
			// A musicStarter copy is spawned at this object's pose just before the scene change.
			UnityEngine.Object.Instantiate(musicStarter, gameObject.transform.position, gameObject.transform.rotation);
			Application.LoadLevel("AEJ_World1_Level21");
		}
		// The box sits just under the button and shows the collected stars against a fixed maximum
		// written into the string, 12 here.
		GUI.Box(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.1f, 120, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Stars: ", sceneManager.starsCollLevel[21]), " / "), "12"));
		// The star icon is drawn only when the count exactly equals that fixed maximum.
		if (sceneManager.starsCollLevel[21] == 12)
		{
			GUI.DrawTexture(new Rect(screenWidth * 0.2f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.ScaleToFit, true);
		}
		if (GUI.Button(new Rect(screenWidth * 0.4f - 60, screenHeight * 0, 120, 40), "Level Twenty Two"))
		{
			UnityEngine.Object.Instantiate(musicStarter, gameObject.transform.position, gameObject.transform.rotation);
			Application.LoadLevel("AEJ_World1_Level22");
		}
		GUI.Box(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.1f, 120, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Stars: ", sceneManager.starsCollLevel[22]), " / "), "15"));
		if (sceneManager.starsCollLevel[22] == 15)
		{
			GUI.DrawTexture(new Rect(screenWidth * 0.4f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.ScaleToFit, true);
		}
		if (GUI.Button(new Rect(screenWidth * 0.6f - 60, screenHeight * 0, 120, 40), "Level Twenty Three"))
		{
			UnityEngine.Object.Instantiate(musicStarter, gameObject.transform.position, gameObject.transform.rotation);
			Application.LoadLevel("AEJ_World1_Level23");
		}
		GUI.Box(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.1f, 120, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Stars: ", sceneManager.starsCollLevel[23]), " / "), "7"));
		if (sceneManager.starsCollLevel[23] == 7)
		{
			GUI.DrawTexture(new Rect(screenWidth * 0.6f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.ScaleToFit, true);
		}
		if (GUI.Button(new Rect(screenWidth * 0.8f - 60, screenHeight * 0, 120, 40), "Level Twenty Four"))
		{
			UnityEngine.Object.Instantiate(musicStarter, gameObject.transform.position, gameObject.transform.rotation);
			Application.LoadLevel("AEJ_World1_Level24");
		}
		GUI.Box(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.1f, 120, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Stars: ", sceneManager.starsCollLevel[24]), " / "), "7"));
		if (sceneManager.starsCollLevel[24] == 7)
		{
			GUI.DrawTexture(new Rect(screenWidth * 0.8f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.ScaleToFit, true);
		}
		GUI.contentColor = Color.red;
		if (GUI.Button(new Rect(0, screenHeight * 0.5f - 120, 60, 240), "PAGE 1"))
		{
			Application.LoadLevel("FE_LevelChoose");
		}
		// RESET clears stars and best scores for every index of starsCollLevel. prevBestCollStars
		// is indexed with the same counter, so it must be at least as long.
		if (GUI.Button(new Rect(screenWidth - 60, screenHeight - 60, 60, 60), "RESET"))
		{
			for (int index = 0; index < sceneManager.starsCollLevel.Length; index++)
			{
				sceneManager.starsCollLevel[index] = 0;
				sceneManager.prevBestCollStars[index] = 0;
				// Both arrays are saved once, on the final index, after every entry is zeroed. An
				// empty array gives no iterations, so nothing is saved.
				if (index == sceneManager.starsCollLevel.Length - 1)
				{
					PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
					PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);
				}
			}
		}
		if (GUI.Button(new Rect(0, screenHeight - 60, 60, 60), "QUIT"))
		{
			Application.Quit();
		}
	}
}

[Serializable]
public class FE_LoadWorldButton : MonoBehaviour
{
	public string worldNumberBut;

	public GameObject panelGO;

	public Vector3 panelPos;

	public int levelMusic;

	private GameObject musicManage;

	public virtual void Start()
	{
		musicManage = GameObject.Find("MusicManager");
	}

	/// <summary>
	/// The fade is hosted on this button, and musicNum is set before the wait, so the manager
	/// already holds the new track number when the scene loads.
	/// </summary>
	public virtual void OnClick()
	{
		StartCoroutine(((MusicManager)musicManage.GetComponent(typeof(MusicManager))).FadeAudio(0.5f, Fade.Out));
		((MusicManager)musicManage.GetComponent(typeof(MusicManager))).musicNum = levelMusic;
		StartCoroutine(LoadWorldGUI());
	}

	/// <summary>
	/// After two seconds the chosen world scene replaces the current one, and FE_EndRotate is then
	/// loaded additively on top of it.
	/// </summary>
	public virtual IEnumerator LoadWorldGUI()
	{
		yield return new WaitForSeconds(2);
		Application.LoadLevel(worldNumberBut);
		Application.LoadLevelAdditive("FE_EndRotate");
	}
}

[Serializable]
public class FE_LoadWorldMap : MonoBehaviour
{
	private GameObject musicManage;

	public virtual void Start()
	{
		musicManage = GameObject.Find("MusicManager");
	}

	public virtual void OnClick()
	{
		StartCoroutine(LoadWorldGUI());
	}

	/// <summary>
	/// The 0.6 second wait delays the switch to the world-choice scene after the click.
	/// </summary>
	public virtual IEnumerator LoadWorldGUI()
	{
		yield return new WaitForSeconds(0.6f);
		Application.LoadLevel("FE_WorldChooseNGUI");
	}
}

[Serializable]
public class FE_MapCamera : MonoBehaviour
{
	public Transform target;

	public float smoothTime;

	private Vector3 velocity;

	public float damping;

	public bool smooth;

	public float camDistance;

	/// <summary>
	/// These defaults apply to a fresh component; values saved in the Inspector are serialized over
	/// them.
	/// </summary>
	public FE_MapCamera()
	{
		smoothTime = 0.5f;
		velocity = Vector3.zero;
		damping = 6f;
		smooth = true;
		camDistance = -14f;
	}

	public virtual void Start()
	{
		// The target is found by name once, so a "MapCameraTarget" object must exist when Start
		// runs.
		target = GameObject.Find("MapCameraTarget").transform;
	}

	public virtual void Update()
	{
		// The goal point is 0.5 above the target and camDistance along z, by default 14 units
		// behind it.
		Vector3 pos = target.position + new Vector3(0, 0.5f, camDistance);
		// velocity is kept between frames because SmoothDamp reads and updates it to ease in and
		// out. A new value each frame would lose that.
		transform.position = Vector3.SmoothDamp(transform.position, pos, ref velocity, smoothTime);
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		// The turn covers a share of the remaining angle each frame, deltaTime times damping. At
		// 60 fps that is about 0.0167 × 6 ≈ 0.1, so roughly a tenth of the gap closes per frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	}
}

[Serializable]
public class FE_MusicOnOff : MonoBehaviour
{
	private GameObject musicManage;

	private bool musicEnabled;

	public GameObject musicOnImage;

	public GameObject musicOffImage;

	public FE_MusicOnOff()
	{
		musicEnabled = true;
	}

	/// <summary>
	/// The icons and the flag follow the current AudioSource volume, with 0.5 as the threshold. The
	/// two branches cover both sides of it, so one of them runs.
	/// </summary>
	public virtual void Start()
	{
		musicManage = GameObject.Find("MusicManager");
		if (((AudioSource)musicManage.GetComponent(typeof(AudioSource))).volume >= 0.5f)
		{
			musicOnImage.active = true;
			musicOffImage.active = false;
			musicEnabled = true;
		}
		else if (((AudioSource)musicManage.GetComponent(typeof(AudioSource))).volume < 0.5f)
		{
			musicOnImage.active = false;
			musicOffImage.active = true;
			musicEnabled = false;
		}
	}

	/// <summary>
	/// Each click flips the state and keeps four things in step: the static maxMusicVolume, the
	/// live volume, the two icons and the "musicOnOff" preference (0 or 1).
	/// </summary>
	public virtual void OnClick()
	{
		if (musicEnabled)
		{
			MusicManager.maxMusicVolume = 0;
			((AudioSource)musicManage.GetComponent(typeof(AudioSource))).volume = 0;
			musicOnImage.active = false;
			musicOffImage.active = true;
			musicEnabled = false;
			PlayerPrefs.SetFloat("musicOnOff", 0);
		}
		else if (!musicEnabled)
		{
			MusicManager.maxMusicVolume = 1f;
			((AudioSource)musicManage.GetComponent(typeof(AudioSource))).volume = 1f;
			musicOnImage.active = true;
			musicOffImage.active = false;
			musicEnabled = true;
			PlayerPrefs.SetFloat("musicOnOff", 1);
		}
	}
}

[Serializable]
public class FE_StarsCollectedLabel : MonoBehaviour
{
	/// <summary>
	/// Start returns IEnumerator, so Unity runs it as a coroutine; the half-second wait comes
	/// before the label is filled in.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// The total comes from totalLvlStars at the current scene's build index, so the scene's
		// build index is the level number; in build slot 5 the label reads "You collected
		// N/totalLvlStars[5] stars".
		yield return new WaitForSeconds(0.5f);
		((UILabel)GameObject.Find("Label_YouCollect").GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("You collected ", sceneManager.starsCollected), "/"), sceneManager.totalLvlStars[Application.loadedLevel]), " stars");
	}
}

[Serializable]
public class FE_TitleAnimation : MonoBehaviour
{
	public GameObject titleFG;

	public GameObject titleBG;

	public GameObject titleLogo;

	public GameObject titleShip;

	public bool titleBool;

	public bool titlePlayBool;

	public AudioClip rocketAudioClip;

	private bool audioActive;

	public FE_TitleAnimation()
	{
		titleBool = true;
		titlePlayBool = true;
		audioActive = true;
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Each frame fades the foreground at once and starts three new coroutines. Each of them acts
	/// once after its own delay, so the later steps run every frame, each lagging by its delay.
	/// </summary>
	public virtual void Update()
	{
		TitleFGFunc();
		StartCoroutine(TitleBGFunc());
		StartCoroutine(TitleShipFunc());
		StartCoroutine(TitleLogoFunc());
	}

	/// <summary>
	/// Alpha drops by 0.7 per second of frame time, so a fully opaque foreground is gone in about
	/// 1.4 s, then it is destroyed.
	/// </summary>
	public virtual void TitleFGFunc()
	{
		if (titleFG)
		{
			float tempAlpha = titleFG.renderer.material.color.a;
			tempAlpha -= Time.deltaTime * 0.7f;
			Color tempColor = titleFG.renderer.material.color;
			tempColor.a = tempAlpha;
			titleFG.renderer.material.color = tempColor;
			// Writing "not above zero" catches both zero and a negative alpha, so the object is
			// destroyed as soon as it reaches zero.
			if (!(tempAlpha > 0))
			{
				UnityEngine.Object.Destroy(titleFG);
			}
		}
	}

	/// <summary>
	/// Each started coroutine applies one fade step of one frame's deltaTime after a one-second
	/// delay. The steady stream of coroutines started in Update makes the fade run continuously,
	/// and it fades at 1 per second.
	/// </summary>
	public virtual IEnumerator TitleBGFunc()
	{
		yield return new WaitForSeconds(1);
		if (titleBG)
		{
			float tempAlpha = titleBG.renderer.material.color.a;
			tempAlpha -= Time.deltaTime * 1;
			Color tempColor = titleBG.renderer.material.color;
			tempColor.a = tempAlpha;
			titleBG.renderer.material.color = tempColor;
			if (!(tempAlpha > 0))
			{
				UnityEngine.Object.Destroy(titleBG);
			}
		}
	}

	public virtual IEnumerator TitleShipFunc()
	{
		yield return new WaitForSeconds(1.5f);
		if (titleShip)
		{
			titleShip.animation.Play();
			// audioActive is cleared after the first play, so the many coroutines that reach this
			// point play the rocket clip only once.
			if (audioActive)
			{
				audio.PlayOneShot(rocketAudioClip);
				audioActive = false;
			}
			// This coroutine waits for the ship clip's length before destroying the ship.
			yield return new WaitForSeconds(titleShip.animation.clip.length);
			UnityEngine.Object.Destroy(titleShip);
		}
	}

	public virtual IEnumerator TitleLogoFunc()
	{
		yield return new WaitForSeconds(2);
		// titleBool is cleared after the first play, so later coroutines do not restart the logo
		// animation.
		if (titleLogo && titleBool)
		{
			titleLogo.animation.Play();
			titleBool = false;
		}
	}
}

[Serializable]
public class FE_TitleTriggerScrollUpDown : MonoBehaviour
{
	public GameObject sliderActiveDown;

	public GameObject sliderActiveUp;

	public bool activeBool;

	public float speed;

	public FE_TitleTriggerScrollUpDown()
	{
		speed = 10f;
	}

	/// <summary>
	/// A click starts the sliders moving; Update moves them and LateUpdate stops them.
	/// </summary>
	public virtual void OnClick()
	{
		activeBool = true;
	}

	public virtual void Update()
	{
		if (activeBool)
		{
			// The two sliders move in opposite directions at speed units per second, 10 by
			// default.
			sliderActiveDown.transform.Translate(0, -speed * Time.deltaTime, 0);
			sliderActiveUp.transform.Translate(0, speed * Time.deltaTime, 0);
		}
	}

	/// <summary>
	/// Once the upper slider's y goes above zero, it is put back at 0 and movement stops. Because
	/// this runs after Update, the overshoot is never rendered.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (!(sliderActiveUp.transform.position.y <= 0))
		{
			Vector3 tempPos = sliderActiveUp.transform.position;
			tempPos.y = 0;
			sliderActiveUp.transform.position = tempPos;
			activeBool = false;
		}
	}
}

[Serializable]
public class FE_TouchStartTitle : MonoBehaviour
{
	public string lvlLoad;

	public virtual void OnClick()
	{
		Application.LoadLevel(lvlLoad);
	}
}

[Serializable]
public class FE_TouchStoryTitle : MonoBehaviour
{
	public string lvlLoad;

	public int levelMusic;

	private GameObject musicManage;

	public virtual void Start()
	{
		musicManage = GameObject.Find("MusicManager");
	}

	/// <summary>
	/// The fade coroutine is started on the MusicManager component, so it runs as long as that
	/// object is alive, not only while this button exists.
	/// </summary>
	public virtual void OnClick()
	{
		((MusicManager)musicManage.GetComponent(typeof(MusicManager))).StartCoroutine(((MusicManager)musicManage.GetComponent(typeof(MusicManager))).FadeAudio(0.5f, Fade.Out));
		((MusicManager)musicManage.GetComponent(typeof(MusicManager))).musicNum = levelMusic;
		Application.LoadLevel(lvlLoad);
	}
}

[Serializable]
public class FE_TutorialGUI : MonoBehaviour
{
	public string tutorialLoad;

	public int saveState;

	/// <summary>
	/// The tutorial scene is added on top of the current one only while the best score stored at
	/// saveState is 0, meaning the level has never been finished with a star.
	/// </summary>
	public virtual void Start()
	{
		if (sceneManager.prevBestCollStars[saveState] == 0)
		{
			Application.LoadLevelAdditive(tutorialLoad);
		}
	}
}

[Serializable]
public class FE_WS_WorldStars : MonoBehaviour
{
	private int total;

	public int worldNum;

	/// <summary>
	/// The sum covers the maximum stars of one world's levels. For a worldNum other than 1–3 no
	/// loop runs and the label shows 0.
	/// </summary>
	public virtual void Start()
	{
		if (worldNum == 1)
		{
			// World one starts at index 1, so entry 0 is never counted.
			for (int counter = 1; counter < 25; counter++)
			{
				total += sceneManager.totalLvlStars[counter];
			}
		}
		else if (worldNum == 2)
		{
			for (int counter = 25; counter < 49; counter++)
			{
				total += sceneManager.totalLvlStars[counter];
			}
		}
		else if (worldNum == 3)
		{
			for (int counter = 49; counter < 73; counter++)
			{
				total += sceneManager.totalLvlStars[counter];
			}
		}
		((UILabel)gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(string.Empty, total);
	}
}

[Serializable]
public class FE_WorldRedLock : MonoBehaviour
{
	public int prevMaxLevel;

	/// <summary>
	/// The object destroys itself once the level at prevMaxLevel is unlocked.
	/// </summary>
	public virtual void Start()
	{
		if (sceneManager.lvlActivated[prevMaxLevel])
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}

[Serializable]
public class FE_debugOpenAllLevels : MonoBehaviour
{
	private string FeLoadedLevel;

	public virtual void Start()
	{
		FeLoadedLevel = Application.loadedLevelName;
	}

	public virtual void OnClick()
	{
		// Unlocks every level from 0 to 72 and saves after each world, three writes in all. The
		// scene is then reloaded by name, so the buttons read the new flags in Start.
		for (int worldOneLevel = 0; worldOneLevel < 25; worldOneLevel++)
		{
			sceneManager.lvlActivated[worldOneLevel] = true;
			if (worldOneLevel == 24)
			{
				sceneManager.lvlActivated[1] = true;
				PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
			}
		}
		for (int worldTwoLevel = 25; worldTwoLevel < 49; worldTwoLevel++)
		{
			sceneManager.lvlActivated[worldTwoLevel] = true;
			if (worldTwoLevel == 48)
			{
				sceneManager.lvlActivated[25] = true;
				PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
			}
		}
		for (int worldThreeLevel = 49; worldThreeLevel < 73; worldThreeLevel++)
		{
			sceneManager.lvlActivated[worldThreeLevel] = true;
			if (worldThreeLevel == 72)
			{
				sceneManager.lvlActivated[49] = true;
				PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
			}
		}
		Application.LoadLevel(FeLoadedLevel);
	}
}

[Serializable]
public class FE_debugResetSaveData : MonoBehaviour
{
	private int FeLoadedLevel;

	public virtual void Start()
	{
		FeLoadedLevel = Application.loadedLevel;
	}

	/// <summary>
	/// Clears the star total and every gem flag, saving the gem array on each pass, and then clears
	/// one world's stars, best scores and unlock flags, chosen by the current scene's name.
	/// </summary>
	public virtual void OnClick()
	{
		sceneManager.totalStarsCollected = 0;
		for (int gemIndex = 0; gemIndex < sceneManager.gemsCollected.Length; gemIndex++)
		{
			sceneManager.gemsCollected[gemIndex] = false;
			PlayerPrefsX.SetBoolArray("gemsCollected", sceneManager.gemsCollected);
		}
		// When the scene is "FE_Title" this first branch matches, so only levels 0–24 are cleared
		// by this method.
		if (Application.loadedLevelName == "FE_LevelChoose1NGUI" || Application.loadedLevelName == "FE_Title")
		{
			for (int counter = 0; counter < 25; counter++)
			{
				sceneManager.starsCollLevel[counter] = 0;
				sceneManager.prevBestCollStars[counter] = 0;
				sceneManager.lvlActivated[counter] = false;
				// After the loop, level 1 is unlocked again so the world stays playable, and the
				// arrays and star total are saved together.
				if (counter == 24)
				{
					sceneManager.lvlActivated[1] = true;
					PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
					PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);
					PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
					sceneManager.totalStarsCollected = 0;
					PlayerPrefs.SetInt("ppStarsTotal", sceneManager.totalStarsCollected);
				}
			}
		}
		else if (Application.loadedLevelName == "FE_LevelChoose2NGUI" || Application.loadedLevelName == "FE_Title")
		{
			for (int counter = 25; counter < 49; counter++)
			{
				sceneManager.starsCollLevel[counter] = 0;
				sceneManager.prevBestCollStars[counter] = 0;
				sceneManager.lvlActivated[counter] = false;
				if (counter == 48)
				{
					sceneManager.lvlActivated[25] = true;
					PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
					PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);
					PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
					sceneManager.totalStarsCollected = 0;
					PlayerPrefs.SetInt("ppStarsTotal", sceneManager.totalStarsCollected);
				}
			}
		}
		else if (Application.loadedLevelName == "FE_LevelChoose3NGUI" || Application.loadedLevelName == "FE_Title")
		{
			for (int counter = 49; counter < 73; counter++)
			{
				sceneManager.starsCollLevel[counter] = 0;
				sceneManager.prevBestCollStars[counter] = 0;
				sceneManager.lvlActivated[counter] = false;
				if (counter == 72)
				{
					sceneManager.lvlActivated[49] = true;
					PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
					PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);
					PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
					sceneManager.totalStarsCollected = 0;
					PlayerPrefs.SetInt("ppStarsTotal", sceneManager.totalStarsCollected);
				}
			}
		}
		// The scene is reloaded by the build index recorded in Start, so every label and button is
		// rebuilt from the cleared data.
		Application.LoadLevel(FeLoadedLevel);
	}
}

[Serializable]
public class FE_debugResetSaveDataTitle : MonoBehaviour
{
	private int FeLoadedLevel;

	public virtual void Start()
	{
		FeLoadedLevel = Application.loadedLevel;
	}

	/// <summary>
	/// Unlike the per-world reset, this one clears all 73 entries and unlocks only level 1, so
	/// after the reload only the first level of world one is open.
	/// </summary>
	public virtual void OnClick()
	{
		sceneManager.totalStarsCollected = 0;
		for (int gemIndex = 0; gemIndex < sceneManager.gemsCollected.Length; gemIndex++)
		{
			sceneManager.gemsCollected[gemIndex] = false;
			PlayerPrefsX.SetBoolArray("gemsCollected", sceneManager.gemsCollected);
		}
		for (int counter = 0; counter < 73; counter++)
		{
			sceneManager.starsCollLevel[counter] = 0;
			sceneManager.prevBestCollStars[counter] = 0;
			sceneManager.lvlActivated[counter] = false;
			if (counter == 72)
			{
				sceneManager.lvlActivated[1] = true;
				PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
				PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);
				PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
				sceneManager.totalStarsCollected = 0;
				PlayerPrefs.SetInt("ppStarsTotal", sceneManager.totalStarsCollected);
			}
		}
		Application.LoadLevel(FeLoadedLevel);
	}
}

[Serializable]
public class FE_lvlActiveButtonLoadLvl : MonoBehaviour
{
	public GameObject butBackground;

	public int levelNumberBut;

	private string levelNameString;

	public FE_lvlActiveButtonLoadLvl()
	{
		levelNameString = "AEJ_World1_Level";
	}

	/// <summary>
	/// When a level's collected stars equal its maximum, the button background changes to the
	/// "FE_LvlSelectBut2" sprite. This runs in Awake, before any Start.
	/// </summary>
	public virtual void Awake()
	{
		if (sceneManager.starsCollLevel[levelNumberBut] == sceneManager.totalLvlStars[levelNumberBut])
		{
			((UISprite)butBackground.GetComponent(typeof(UISprite))).spriteName = "FE_LvlSelectBut2";
		}
	}

	/// <summary>
	/// After a 0.4 second wait the scene name is built from the prefix and number; levelNumberBut 7
	/// loads "AEJ_World1_Level7".
	/// </summary>
	public virtual IEnumerator OnClick()
	{
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel(levelNameString + levelNumberBut);
	}
}

[Serializable]
public class FE_lvlActiveButtonOff : MonoBehaviour
{
	public int levelNumberBut;

	/// <summary>
	/// SetActiveRecursively(false) turns off this object and all its children once the level at
	/// levelNumberBut is unlocked.
	/// </summary>
	public virtual void Start()
	{
		if (sceneManager.lvlActivated[levelNumberBut])
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}

[Serializable]
public class FE_lvlActiveStarsEarnt : MonoBehaviour
{
	public int levelNumberBut;

	/// <summary>
	/// The label shows collected over maximum for one level, for example "3/12".
	/// </summary>
	public virtual void Start()
	{
		((UILabel)gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(sceneManager.starsCollLevel[levelNumberBut], "/"), sceneManager.totalLvlStars[levelNumberBut]);
	}
}

[Serializable]
public class FE_lvlActiveTotalStarsEarnt : MonoBehaviour
{
	private int total;

	public int worldNum;

	/// <summary>
	/// Sums the best stars kept for each level of the chosen world, using the same index ranges as
	/// FE_WS_WorldStars. Any other worldNum leaves the label at 0.
	/// </summary>
	public virtual void Start()
	{
		if (worldNum == 1)
		{
			for (int counter = 1; counter < 25; counter++)
			{
				total += sceneManager.prevBestCollStars[counter];
			}
		}
		else if (worldNum == 2)
		{
			for (int counter = 25; counter < 49; counter++)
			{
				total += sceneManager.prevBestCollStars[counter];
			}
		}
		else if (worldNum == 3)
		{
			for (int counter = 49; counter < 73; counter++)
			{
				total += sceneManager.prevBestCollStars[counter];
			}
		}
		((UILabel)gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(string.Empty, total);
	}
}
