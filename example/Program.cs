// The host's part of the boot scene: the build list, the screen, a title foreground with a renderer
// and the object holding JustLoadTitleScreen; then frames until FE_Title has loaded.
using UnityEngine;

Application.levelNames = new[] { "Boot", "FE_Title" };
Screen.width = 960;
Screen.height = 640;

var titleFG = new GameObject("TitleFG");
titleFG.AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0);

var boot = new GameObject("JustLoadTitleScreen");
boot.SetActive(false);
boot.AddComponent<JustLoadTitleScreen>().titleFG = titleFG;
boot.SetActive(true);

while (Application.loadedLevelName != "FE_Title") Engine.Frame(1 / 30f);
