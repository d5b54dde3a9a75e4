/*
 * Draws a level-select screen with Unity's immediate-mode GUI: a four-column, five-row grid of
 * buttons for twenty levels. Each button has a star counter read from sceneManager.starsCollLevel,
 * plus a star icon shown when that count equals the level's fixed total. Awake caches the screen
 * size once, and every OnGUI pass lays out the whole grid from those cached values. Pressing a
 * level button spawns a copy of musicStarter at this object's transform, then loads the matching
 * scene by name. Extra buttons switch to other selection scenes, quit, or reset the progress
 * arrays in sceneManager and write them out through PlayerPrefsX.
 */
using System;
using UnityEngine;

[Serializable]
public class FE_LevelLoaderManager : MonoBehaviour
{
	/// <summary>
	/// Filled in Awake from Screen.width. Every horizontal position in OnGUI is a fraction of this
	/// value, so a window resized after Awake keeps the old layout.
	/// </summary>
	public int screenWidth;

	public int screenHeight;

	/// <summary>
	/// Cloned just before each level load, at this component's position and rotation. It has to be
	/// assigned, since every level button passes it to Instantiate.
	/// </summary>
	public GameObject musicStarter;

	/// <summary>
	/// Icon drawn over the left edge of a level button once that level's star count reaches its
	/// total.
	/// </summary>
	public Texture2D starTex;

	public FE_LevelLoaderManager()
	{
	}

	/// <summary>
	/// Awake runs before the first OnGUI, so the cached size is set before any layout reads it.
	/// </summary>
	public virtual void Awake()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	/// <summary>
	/// Unity can call this several times per frame, once for layout and once per event. That is why
	/// it rebuilds the whole screen on each call and keeps no state of its own. A button returns
	/// true only in the pass that handles the click.
	/// </summary>
	public virtual void OnGUI()
	{
		// Warm tint for the level grid. It stays in effect until it is switched to red for the
		// control buttons further down.
		GUI.contentColor = new Color(1f, 0.8f, 0.4f);

		// level 1
		if (GUI.Button(new Rect(screenWidth * 0.2f - 60, screenHeight * 0 , 120, 40), "Level One"))
		{
			// Spawned before LoadLevel, at this object's transform, for every level button alike.
			UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
			Application.LoadLevel("BRIROVEL_World1_Level1");
		}
		// The counter sits 0.1 of the screen height below its button. The number after the slash
		// is a fixed total typed in for each level, here 3.
		GUI.Box(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.1f, 120, 20), "Stars: " + sceneManager.starsCollLevel[1] + " / " + "3");

		// Exact equality with the fixed total decides the icon, so a count above the total shows
		// no icon.
		if (sceneManager.starsCollLevel[1] == 3)
		{
			// Drawn after the button so it lands on top. An x of column centre minus 64 puts the
			// 32 px icon from 4 px left of the button to 28 px inside it. Alpha blending keeps the
			// texture's transparency.
			GUI.DrawTexture(new Rect(screenWidth * 0.2f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.StretchToFill, true);
		}
		#region level 2
		{
			// Same pattern as level one, one column to the right. Each block differs only in
			// column, row, scene name, array index and star total.
			if (GUI.Button(new Rect(screenWidth * 0.4f - 60, screenHeight * 0, 120, 40), "Level Two"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level2");
			}
			// The array index equals the level number, so slot 0 of starsCollLevel is never
			// displayed on this screen.
			GUI.Box(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.1f, 120, 20), "Stars: " + sceneManager.starsCollLevel[2] + " / " + "4");

			if (sceneManager.starsCollLevel[2] == 4)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.4f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 3

		{
			if (GUI.Button(new Rect(screenWidth * 0.6f - 60, screenHeight * 0, 120, 40), "Level Three"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level3");
			}
			GUI.Box(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.1f, 120, 20), "Stars: " + sceneManager.starsCollLevel[3] + " / " + "4");

			if (sceneManager.starsCollLevel[3] == 4)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.6f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 4
		{
			if (GUI.Button(new Rect(screenWidth * 0.8f - 60, screenHeight * 0, 120, 40), "Level Four"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level4");
			}
			GUI.Box(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.1f, 120, 20), "Stars: " + sceneManager.starsCollLevel[4] + " / " + "9");
			if (sceneManager.starsCollLevel[4] == 9)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.8f - 64, screenHeight * 0, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 5
		{
			// The second row starts at 0.2 of the height, with its counters at 0.3. Each later row
			// adds 0.2 to both.
			if (GUI.Button(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.2f , 120, 40), "Level Five"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level5");
			}
			GUI.Box(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.3f, 120, 20), "Stars: " + sceneManager.starsCollLevel[5] + " / " + "8");

			if (sceneManager.starsCollLevel[5] == 8)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.2f - 64, screenHeight * 0.2f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 6
		{
			if (GUI.Button(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.2f , 120, 40), "Level Six"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level6");
			}
			GUI.Box(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.3f, 120, 20), "Stars: " + sceneManager.starsCollLevel[6] + " / " + "10");

			if (sceneManager.starsCollLevel[6] == 10)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.4f - 64, screenHeight * 0.2f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 7
		{

			if (GUI.Button(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.2f , 120, 40), "Level Seven"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level7");
			}
			GUI.Box(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.3f, 120, 20), "Stars: " + sceneManager.starsCollLevel[7] + " / " + "12");

			if (sceneManager.starsCollLevel[7] == 12)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.6f - 64, screenHeight * 0.2f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion

		#region level 8
		{
			if (GUI.Button(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.2f, 120, 40), "Level Eight"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level8");
			}
			GUI.Box(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.3f, 120, 20), "Stars: " + sceneManager.starsCollLevel[8] + " / " + "27");

			if (sceneManager.starsCollLevel[8] == 27)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.8f - 64, screenHeight * 0.2f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion

		#region level 9
		{
			if (GUI.Button(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.4f, 120, 40), "Level Nine"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level9");
			}
			GUI.Box(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.5f, 120, 20), "Stars: " + sceneManager.starsCollLevel[9] + " / " + "24");

			if (sceneManager.starsCollLevel[9] == 24)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.2f - 64, screenHeight * 0.4f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 10
		{
			if (GUI.Button(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.4f, 120, 40), "Level Ten"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level10");
			}
			GUI.Box(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.5f, 120, 20), "Stars: " + sceneManager.starsCollLevel[10] + " / " + "6");

			if (sceneManager.starsCollLevel[10] == 6)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.4f - 64, screenHeight * 0.4f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 11
		{
			if (GUI.Button(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.4f, 120, 40), "Level Eleven"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level11");
			}
			GUI.Box(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.5f, 120, 20), "Stars: " + sceneManager.starsCollLevel[11] + " / " + "33");
			if (sceneManager.starsCollLevel[11] == 33)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.6f - 64, screenHeight * 0.4f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion

		#region level 12
		{
			if (GUI.Button(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.4f, 120, 40), "Level Twelve"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level12");
			}
			GUI.Box(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.5f, 120, 20), "Stars: " + sceneManager.starsCollLevel[12] + " / " + "10");
			if (sceneManager.starsCollLevel[12] == 10)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.8f - 64, screenHeight * 0.4f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 13
		{
			if (GUI.Button(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.6f, 120, 40), "Level Thirteen"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level13");
			}
			GUI.Box(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.7f, 120, 20), "Stars: " + sceneManager.starsCollLevel[13] + " / " + "16");
			if (sceneManager.starsCollLevel[13] == 16)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.2f - 64, screenHeight * 0.6f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 14
		{
			if (GUI.Button(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.6f, 120, 40), "Level Fourteen"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level14");
			}
			GUI.Box(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.7f, 120, 20), "Stars: " + sceneManager.starsCollLevel[14] + " / " + "4");
			if (sceneManager.starsCollLevel[14] == 4)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.4f - 64, screenHeight * 0.6f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 15
		{
			if (GUI.Button(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.6f, 120, 40), "Level Fifteen"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level15");
			}

			GUI.Box(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.7f, 120, 20), "Stars: " + sceneManager.starsCollLevel[15] + " / " + "15");
			if (sceneManager.starsCollLevel[15] == 15)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.6f - 64, screenHeight * 0.6f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 16
		{
			if (GUI.Button(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.6f, 120, 40), "Level Sixteen"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level16");
			}
			GUI.Box(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.7f, 120, 20), "Stars: " + sceneManager.starsCollLevel[16] + " / " + "5");
			if (sceneManager.starsCollLevel[16] == 5)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.8f - 64, screenHeight * 0.6f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 17
		{
			// The last row sits at 0.8 of the height, with counters at 0.9, just above the bottom
			// control buttons.
			if (GUI.Button(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.8f, 120, 40), "Level Seventeen"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level17");
			}
			GUI.Box(new Rect(screenWidth * 0.2f - 60, screenHeight * 0.9f, 120, 20), "Stars: " + sceneManager.starsCollLevel[17] + " / " + "21");
			if (sceneManager.starsCollLevel[17] == 21)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.2f - 64, screenHeight * 0.8f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 18
		{
			if (GUI.Button(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.8f, 120, 40), "Level Eighteen"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level18");
			}
			GUI.Box(new Rect(screenWidth * 0.4f - 60, screenHeight * 0.9f, 120, 20), "Stars: " + sceneManager.starsCollLevel[18] + " / " + "9");
			if (sceneManager.starsCollLevel[18] == 9)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.4f - 64, screenHeight * 0.8f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 19
		{
			if (GUI.Button(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.8f, 120, 40), "Level Nineteen"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level19");
			}
			GUI.Box(new Rect(screenWidth * 0.6f - 60, screenHeight * 0.9f, 120, 20), "Stars: " + sceneManager.starsCollLevel[19] + " / " + "14");
			if (sceneManager.starsCollLevel[19] == 14)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.6f - 64, screenHeight * 0.8f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
		#region level 20
		{
			if (GUI.Button(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.8f, 120, 40), "Level Twenty"))
			{
				UnityEngine.Object.Instantiate(musicStarter, transform.position, transform.rotation);
				Application.LoadLevel("BRIROVEL_World1_Level20");
			}
			GUI.Box(new Rect(screenWidth * 0.8f - 60, screenHeight * 0.9f, 120, 20), "Stars: " + sceneManager.starsCollLevel[20] + " / " + "6");
			if (sceneManager.starsCollLevel[20] == 6)
			{
				GUI.DrawTexture(new Rect(screenWidth * 0.8f - 64, screenHeight * 0.8f, 32, 32), starTex, ScaleMode.StretchToFill, true);
			}
		}
		#endregion
 
		// The red tint applies to every control drawn after this: PAGE 2, RESET, QUIT and
		// lvlActive.
		GUI.contentColor = Color.red;
		// A tall 60 by 240 strip flush with the right edge and centred vertically. With a 600 px
		// screen it spans y 180 to 420.
		if (GUI.Button(new Rect(screenWidth - 60, screenHeight * 0.5f - 120, 60, 240), "PAGE 2"))
			Application.LoadLevel("FE_LevelChoose2");

		// Wipes progress by clearing every slot of the three sceneManager arrays up to the length
		// of starsCollLevel. prevBestCollStars and lvlActivated must therefore be at least that
		// long, or the loop throws an index error.
		if (GUI.Button(new Rect(screenWidth - 60, screenHeight - 60, 60, 60), "RESET"))
		{
			// Walks every slot once. With an empty starsCollLevel the body never runs and nothing
			// is saved.
			int index = 0;
			// get_length reads the array length, the same value compared against Length below.
			while (index < UnityScript.Lang.Extensions.get_length(sceneManager.starsCollLevel))
			{
				sceneManager.starsCollLevel[index] = 0;
				sceneManager.prevBestCollStars[index] = 0;
				sceneManager.lvlActivated[index] = false;
				// Saving happens only on the final pass, after all slots are cleared, so the
				// arrays are written once and hold the reset values. With 21 slots, for example,
				// this fires at index 20.
				if (index == sceneManager.starsCollLevel.Length - 1)
				{
					// Re-enables slot 1 after the clearing, so level one stays unlocked. This
					// needs lvlActivated to have at least two slots.
					sceneManager.lvlActivated[1] = true;
					// Code that loads these arrays has to use the same key strings,
					// "StarsCollLevel", "prevBestCollStars" and "lvlActivated", with matching
					// case.
					PlayerPrefsX.SetIntArray("StarsCollLevel", sceneManager.starsCollLevel);
					PlayerPrefsX.SetIntArray("prevBestCollStars", sceneManager.prevBestCollStars);
					PlayerPrefsX.SetBoolArray("lvlActivated", sceneManager.lvlActivated);
				}
				index++;
			}
		}
		// Application.Quit has no effect while running in the editor.
		if (GUI.Button(new Rect(0, screenHeight - 60, 60, 60), "QUIT"))
			Application.Quit();
		// Half the width is where the 60 px button starts, not where it is centred, so it sits
		// just right of the middle.
		if (GUI.Button(new Rect(screenWidth * 0.5f, screenHeight - 60, 60, 60), "lvlActive"))
			Application.LoadLevel("FE_LevelChooseNGUI");
	}

	public virtual void Main()
	{
	}
}
