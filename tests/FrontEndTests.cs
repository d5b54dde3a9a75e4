// The front end and saved progress: jobs J1 to J7, then the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class FrontEndTests : GameTest
{
    /// <summary>
    /// The saved arrays are written before the boot object is made, so the scene manager's fields
    /// can be checked straight after Make. For the fade, at 2.5 s the foreground alpha sits between
    /// 0.4 and 0.6 and no level is loaded yet, while by 3.5 s FE_Title is loaded and the foreground
    /// is gone.
    /// </summary>
    [Fact]
    public void J1_BootReadsSavedProgressAndFadesIntoTheTitle()
    {
        PlayerPrefsX.SetIntArray("StarsCollLevel", Enumerable.Repeat(2, 73).ToArray());
        PlayerPrefsX.SetIntArray("prevBestCollStars", Enumerable.Repeat(3, 73).ToArray());
        PlayerPrefs.SetInt("ppStarsTotal", 40);
        PlayerPrefsX.SetBoolArray("gemsCollected", new[] { true, false, false, false, false, false, false, false, false });
        GameObject fg = At("TitleFG", Vector3.zero, typeof(Renderer));
        fg.renderer.material.color = new Color(1, 1, 1, 0);
        Make<JustLoadTitleScreen>("Boot", s => s.titleFG = fg);

        Assert.Equal(2, sceneManager.starsCollLevel[7]);
        Assert.Equal(3, sceneManager.prevBestCollStars[7]);
        Assert.Equal(40, sceneManager.totalStarsCollected);
        Assert.True(sceneManager.gemsCollected[0]);
        // Only the second of the first three levels is expected on, with entries 25 and 49 also
        // on, though this test saves no lvlActivated array.
        Assert.Equal(new[] { false, true, false }, sceneManager.lvlActivated.Take(3));
        Assert.True(sceneManager.lvlActivated[25] && sceneManager.lvlActivated[49]);
        Assert.Equal(27, sceneManager.totalLvlStars[8]);
        Assert.Equal(1, sceneManager.totalLvlStars[72]);

        Run(2.5f);
        Assert.InRange(fg.renderer.material.color.a, 0.4f, 0.6f);
        Assert.Equal("", Application.loadedLevelName);
        Run(1);
        Assert.Equal("FE_Title", Application.loadedLevelName);
        // Assert.False on a GameObject goes through the implicit bool, which is false once the
        // object is destroyed.
        Assert.False(fg);
    }

    /// <summary>
    /// The timeline is checked at three points. By 1.6 s the foreground is gone, the background is
    /// mid-fade and only the ship plays. By 2.3 s the background and ship are destroyed and the
    /// logo plays. By 3.6 s the logo has stopped and the rocket sound has played once.
    /// </summary>
    [Fact]
    public void J2_TitleFadesItsLayersAndPlaysTheShipThenTheLogo()
    {
        GameObject fg = At("FG", Vector3.zero, typeof(Renderer)), bg = At("BG", Vector3.zero, typeof(Renderer));
        GameObject ship = Animated("Ship", "ShipFly"), logo = Animated("Logo", "LogoIn");
        Make<FE_TitleAnimation>("Title", t =>
        {
            t.titleFG = fg; t.titleBG = bg; t.titleShip = ship; t.titleLogo = logo; t.rocketAudioClip = Clip("rocket");
        }, typeof(AudioSource));

        Run(1.6f);
        Assert.False(fg);
        Assert.InRange(bg.renderer.material.color.a, 0.3f, 0.7f);
        Assert.True(ship.animation.isPlaying);
        Assert.False(logo.animation.isPlaying);
        Run(0.7f);
        Assert.False(bg);
        Assert.False(ship);
        Assert.True(logo.animation.isPlaying);
        Run(1.3f);
        Assert.False(logo.animation.isPlaying);
        Assert.Equal(1, Count("Sound rocket"));
    }

    /// <summary>
    /// The saved musicOnOff of 0.6 is the target volume, so halfway through the 1 s fade the volume
    /// should be near 0.3, hence the 0.2 to 0.4 window.
    /// </summary>
    [Fact]
    public void J3_MusicSurvivesLoadsFadesInAndSwapsOnAFadeOut()
    {
        PlayerPrefs.SetFloat("musicOnOff", 0.6f);
        var music = Make<MusicManager>("MusicManager", m =>
        {
            m.fadeTime = 1;
            m.music = new[] { Clip("calm", 100), Clip("level", 100) };
        }, typeof(AudioSource));

        Run(0.5f);
        Assert.InRange(music.audio.volume, 0.2f, 0.4f);
        // Loading a level mid-fade checks that the manager outlives the load and still ends at the
        // full 0.6.
        Application.LoadLevel("FE_Title");
        Run(1);
        Assert.True(music);
        Assert.Equal(0.6f, music.audio.volume, 3);

        // Setting musicNum before a fade-out picks the next clip, so after the fade the second
        // clip, level, plays once at the saved volume again.
        music.musicNum = 1;
        music.StartCoroutine(music.FadeAudio(0.5f, Fade.Out));
        Run(3);
        Assert.Equal("level", music.audio.clip.name);
        Assert.Equal(1, Count("Sound level"));
        Assert.True(music.audio.isPlaying);
        Assert.Equal(0.6f, music.audio.volume, 3);
    }

    /// <summary>
    /// Stars for levels 1 and 2 are set directly and read back from the OnGUI labels drawn in one
    /// frame.
    /// </summary>
    [Fact]
    public void J4_OnGuiLevelSelectShowsStarsAndLoadsALevelWithMusic()
    {
        sceneManager.starsCollLevel[1] = 3;
        sceneManager.starsCollLevel[2] = 1;
        GameObject starter = Obj("MusicStarter", typeof(AudioSource));
        starter.AddComponent<MusicManager>();
        Make<FE_LevelLoaderManager>("Loader", m => { m.musicStarter = starter; m.starTex = new Texture2D { name = "star" }; });

        Engine.Frame(0.1f);
        Assert.Contains(GUI.drawn, d => d.text == "Stars: 3 / 3");
        Assert.Contains(GUI.drawn, d => d.text == "Stars: 1 / 4");
        // Exactly one star texture is expected, at x = 1024 * 0.2 - 64 = 140.8.
        Assert.Equal(1024 * 0.2f - 64, Assert.Single(GUI.drawn, d => d.text == "star").rect.x);

        // A click at x = 409.6 near the top should load the second level of world one and clone
        // the music starter into the new scene.
        ClickGui(1024 * 0.4f, 20);
        Assert.Equal("BRIROVEL_World1_Level2", Application.loadedLevelName);
        Assert.True(GameObject.Find("MusicStarter(Clone)"));
    }

    /// <summary>
    /// Level 3, with all 4 of its 4 stars, takes the second button sprite and the label 4/4. After
    /// the click the load lands between 0.3 and 0.5 s.
    /// </summary>
    [Fact]
    public void J5_NguiLevelButtonShowsCompletionAndLoadsItsLevel()
    {
        sceneManager.totalLvlStars[3] = 4;
        sceneManager.starsCollLevel[3] = 4;
        GameObject sprite = At("ButBG", Vector3.zero, typeof(UISprite));
        var button = Make<FE_lvlActiveButtonLoadLvl>("Level3", b => { b.butBackground = sprite; b.levelNumberBut = 3; });
        var label = Make<FE_lvlActiveStarsEarnt>("Stars3", l => l.levelNumberBut = 3, typeof(UILabel));

        Engine.Frame(0.1f);
        Assert.Equal("FE_LvlSelectBut2", sprite.GetComponent<UISprite>().spriteName);
        Assert.Equal("4/4", label.GetComponent<UILabel>().text);
        button.gameObject.SendMessage("OnClick");
        Run(0.3f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("AEJ_World1_Level3", Application.loadedLevelName);
    }

    /// <summary>
    /// The manager's clip must still be world before the load, which comes between 1.9 and 2.1 s
    /// after the click, with FE_EndRotate added once.
    /// </summary>
    [Fact]
    public void J6_WorldButtonHandsTheMusicOverAndLoadsTheWorld()
    {
        var music = Make<MusicManager>("MusicManager", m => m.music = new[] { Clip("world", 100) }, typeof(AudioSource));
        var button = Make<FE_LoadWorldButton>("World1Button", b => b.worldNumberBut = "World1");
        Engine.Frame(0.1f);

        button.gameObject.SendMessage("OnClick");
        Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Assert.Equal("world", music.audio.clip.name);
        Run(0.2f);
        Assert.Equal("World1", Application.loadedLevelName);
        Assert.Equal(1, Count("LoadLevelAdditive FE_EndRotate"));
    }

    /// <summary>
    /// Every level starts active with 2 stars, so the reset's reach shows. In FE_LevelChoose2NGUI
    /// it is expected to zero levels 25 and 48 but keep 24 and 49, and to turn off 26 while 24, 25
    /// and 49 stay on.
    /// </summary>
    [Fact]
    public void J7_ResetSaveDataClearsTheWorldOfItsSceneAndReloads()
    {
        Enter("FE_LevelChoose2NGUI");
        for (int i = 0; i < 73; i++)
        {
            sceneManager.starsCollLevel[i] = sceneManager.prevBestCollStars[i] = 2;
            sceneManager.lvlActivated[i] = true;
        }
        sceneManager.gemsCollected[4] = true;
        sceneManager.totalStarsCollected = 99;
        var reset = Make<FE_debugResetSaveData>("Reset");
        Engine.Frame(0.1f);

        reset.gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { 2, 0, 0, 2 }, new[] { 24, 25, 48, 49 }.Select(i => sceneManager.starsCollLevel[i]));
        Assert.Equal(new[] { true, true, false, true }, new[] { 24, 25, 26, 49 }.Select(i => sceneManager.lvlActivated[i]));
        Assert.False(sceneManager.gemsCollected[4]);
        // The saved total and the saved best array are read back with defaults (-1 and 9) that the
        // reset must overwrite, so a 0 shows the save was written.
        Assert.Equal(0, PlayerPrefs.GetInt("ppStarsTotal", -1));
        Assert.Equal(0, PlayerPrefsX.GetIntArray("prevBestCollStars", 9, 73)[30]);
        Assert.Equal(2, Count("LoadLevel FE_LevelChoose2NGUI"));
    }

    /// <summary>
    /// Both sliders move 2 units in the first 0.2 s, up from -3 to -1 and down from 0 to -2. By 1.2
    /// s up has settled exactly at 0, with activeBool back off.
    /// </summary>
    [Fact]
    public void TitleButtonsSlideStartTellTheStoryAndGoBack()
    {
        GameObject down = At("Down", Vector3.zero), up = At("Up", new Vector3(0, -3, 0));
        var slide = Make<FE_TitleTriggerScrollUpDown>("Slide", s => { s.sliderActiveDown = down; s.sliderActiveUp = up; });
        slide.gameObject.SendMessage("OnClick");
        Run(0.2f);
        Assert.Equal(-1, up.transform.position.y, 3);
        Assert.Equal(-2, down.transform.position.y, 3);
        Run(1);
        Assert.Equal(0, up.transform.position.y);
        Assert.False(slide.activeBool);

        var music = Make<MusicManager>("MusicManager", m => { m.fadeTime = 1; m.music = new[] { Clip("calm"), Clip("story", 100) }; }, typeof(AudioSource));
        var story = Make<FE_TouchStoryTitle>("Story", s => { s.lvlLoad = "FE_WorldChooseNGUI"; s.levelMusic = 1; });
        // The 1.2 s wait lets the new manager's 1 s fade-in reach volume 1 before the story button
        // asks for clip 1.
        Run(1.2f);
        Assert.Equal(1, music.audio.volume);
        story.gameObject.SendMessage("OnClick");
        // musicNum changes and the level loads on the click itself, with no wait, and the clip
        // swaps to story within the next second.
        Assert.Equal(1, music.musicNum);
        Assert.Equal("FE_WorldChooseNGUI", Application.loadedLevelName);
        Run(1);
        Assert.Equal("story", music.audio.clip.name);

        Make<FE_TouchStartTitle>("Start", s => s.lvlLoad = "FE_LevelChooseNGUI").gameObject.SendMessage("OnClick");
        Assert.Equal("FE_LevelChooseNGUI", Application.loadedLevelName);
        Make<FE_GoBack>("Back").gameObject.SendMessage("OnClick");
        Assert.Equal("FE_Title", Application.loadedLevelName);
    }

    /// <summary>
    /// Starting from a saved 0.3, the first frame hides the on image. The first click turns music
    /// on at volume 1, saves 1 and raises the static maxMusicVolume to 1. The second click saves 0.
    /// </summary>
    [Fact]
    public void MusicToggleAndBlackBlockerHandTheMusicOn()
    {
        PlayerPrefs.SetFloat("musicOnOff", 0.3f);
        var music = Make<MusicManager>("MusicManager", m => { m.fadeTime = 1; m.music = new[] { Clip("calm"), Clip("title") }; }, typeof(AudioSource));
        GameObject on = At("On", Vector3.zero), off = At("Off", Vector3.zero);
        var toggle = Make<FE_MusicOnOff>("Toggle", t => { t.musicOnImage = on; t.musicOffImage = off; });
        Engine.Frame(0.01f);
        Assert.False(on.active);
        toggle.gameObject.SendMessage("OnClick");
        Assert.True(on.active && !off.active);
        Assert.Equal(1, MusicManager.maxMusicVolume);
        Assert.Equal(1, music.audio.volume);
        Assert.Equal(1, PlayerPrefs.GetFloat("musicOnOff", 0));
        toggle.gameObject.SendMessage("OnClick");
        Assert.Equal(0, PlayerPrefs.GetFloat("musicOnOff", 1));
        Assert.True(off.active && !on.active);

        // With fade waits of 0.5 s, the blocker is mid-fade at 1 s and loads FE_Title between 2.2
        // and 3.7 s. By 4.7 s music clip 1, title, is playing.
        GameObject black = At("Black", Vector3.zero, typeof(Renderer));
        Make<BlackBlocker>("Blocker", b => { b.blackBlocker = black; b.levelLoad = "FE_Title"; b.levelMusic = 1; b.fadeOutWait = b.fadeInWait = 0.5f; });
        Run(1);
        Assert.InRange(black.renderer.material.color.a, 0.3f, 0.7f);
        Run(1.2f);
        Assert.Equal("", Application.loadedLevelName);
        Run(1.5f);
        Assert.Equal("FE_Title", Application.loadedLevelName);
        Run(1);
        Assert.Equal("title", music.audio.clip.name);
    }

    /// <summary>
    /// Clicks go by screen point: (1000, 750) resets stars and activation, (1000, 384) loads
    /// FE_LevelChoose2, (520, 750) loads FE_LevelChooseNGUI and (10, 750) quits. A fresh loader is
    /// made after each load.
    /// </summary>
    [Fact]
    public void OnGuiControlsPageResetAndQuit()
    {
        for (int i = 0; i < 73; i++) { sceneManager.starsCollLevel[i] = 1; sceneManager.lvlActivated[i] = true; }
        Make<FE_LevelLoaderManager>("Loader");
        ClickGui(1000, 750);
        Assert.All(sceneManager.starsCollLevel, s => Assert.Equal(0, s));
        Assert.Equal(new[] { false, true, false }, PlayerPrefsX.GetBoolArray("lvlActivated", true, 73).Take(3));
        ClickGui(1000, 384);
        Assert.Equal("FE_LevelChoose2", Application.loadedLevelName);

        Make<FE_LevelLoaderManager>("Loader");
        ClickGui(520, 750);
        Assert.Equal("FE_LevelChooseNGUI", Application.loadedLevelName);
        var loader = Make<FE_LevelLoaderManager>("Loader");
        ClickGui(10, 750);
        Assert.Equal(1, Count("Quit"));
        // The quit triggers no load, so the first manager is destroyed by hand before the second
        // kind answers the same points.
        Object.Destroy(loader.gameObject);

        sceneManager.starsCollLevel[22] = 15;
        Make<FE_LevelLoaderManager2>("Loader2", m => { m.musicStarter = Obj("Starter"); m.starTex = new Texture2D { name = "star" }; });
        Engine.Frame(0.1f);
        Assert.Contains(GUI.drawn, d => d.text == "Stars: 15 / 15");
        // The second manager puts its single star at x = 1024 * 0.4 - 64 = 345.6, and the 15 stars
        // in entry 22 show as 15 / 15.
        Assert.Equal(1024 * 0.4f - 64, Assert.Single(GUI.drawn, d => d.text == "star").rect.x);
        ClickGui(1000, 750);
        Assert.Equal(0, PlayerPrefsX.GetIntArray("StarsCollLevel", 9, 73)[22]);
        // A click at x = 819.2 near the top is expected to load level 24 of world one.
        ClickGui(1024 * 0.8f, 20);
        Assert.Equal("AEJ_World1_Level24", Application.loadedLevelName);
        Make<FE_LevelLoaderManager2>("Loader2");
        ClickGui(10, 384);
        Assert.Equal("FE_LevelChoose", Application.loadedLevelName);
    }

    /// <summary>
    /// Covers, totals, locks and tutorials all read the manager's arrays in one frame. Level 5's
    /// cover is expected to hide and level 6's to stay. The totals echo the best stars, 2 and 5.
    /// With every totalLvlStars entry at 1, world 3's label of 24 equals the count of entries
    /// summed. Lock 2 goes with level 24 active and lock 3 stays for 48. Only the saveState 1
    /// tutorial loads its scene.
    /// </summary>
    [Fact]
    public void NguiSelectLocksTotalsAndTutorial()
    {
        sceneManager.lvlActivated[5] = true;
        sceneManager.lvlActivated[24] = true;
        sceneManager.prevBestCollStars[3] = 2;
        sceneManager.prevBestCollStars[26] = 5;
        for (int i = 0; i < 73; i++) sceneManager.totalLvlStars[i] = 1;
        GameObject cover5 = Make<FE_lvlActiveButtonOff>("Cover5", c => c.levelNumberBut = 5).gameObject;
        GameObject cover6 = Make<FE_lvlActiveButtonOff>("Cover6", c => c.levelNumberBut = 6).gameObject;
        var total1 = Make<FE_lvlActiveTotalStarsEarnt>("Total1", t => t.worldNum = 1, typeof(UILabel));
        var total2 = Make<FE_lvlActiveTotalStarsEarnt>("Total2", t => t.worldNum = 2, typeof(UILabel));
        var world3 = Make<FE_WS_WorldStars>("World3", w => w.worldNum = 3, typeof(UILabel));
        GameObject lock2 = Make<FE_WorldRedLock>("Lock2", l => l.prevMaxLevel = 24).gameObject;
        GameObject lock3 = Make<FE_WorldRedLock>("Lock3", l => l.prevMaxLevel = 48).gameObject;
        Make<FE_TutorialGUI>("Tut", t => { t.tutorialLoad = "Tutorial1"; t.saveState = 1; });
        Make<FE_TutorialGUI>("Tut", t => { t.tutorialLoad = "Tutorial1"; t.saveState = 3; });
        Engine.Frame(0.1f);

        Assert.False(cover5.active);
        Assert.True(cover6.active);
        Assert.Equal("2", total1.GetComponent<UILabel>().text);
        Assert.Equal("5", total2.GetComponent<UILabel>().text);
        Assert.Equal("24", world3.GetComponent<UILabel>().text);
        Assert.False(lock2);
        Assert.True(lock3);
        Assert.Equal(1, Count("LoadLevelAdditive Tutorial1"));
    }

    /// <summary>
    /// Within 3 s the map camera is expected to settle within 0.1 of (10, 0.5, -14), an offset of
    /// (0, 0.5, -14) from the target. The map button's load lands between 0.5 and 0.7 s after its
    /// click.
    /// </summary>
    [Fact]
    public void WorldMapButtonAndCameraFollowTheTarget()
    {
        var map = Make<FE_LoadWorldMap>("Map");
        At("MapCameraTarget", new Vector3(10, 0, 0));
        GameObject cam = Make<FE_MapCamera>("MapCam").gameObject;
        Run(3);
        Assert.True(Vector3.Distance(new Vector3(10, 0.5f, -14), cam.transform.position) < 0.1f);
        map.gameObject.SendMessage("OnClick");
        Run(0.5f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("FE_WorldChooseNGUI", Application.loadedLevelName);
    }

    /// <summary>
    /// Open-all saves every level as active and reloads FE_LevelChoose1NGUI. In FE_Title the reset
    /// is expected to zero level 24 but keep 25, the reverse of J7's scene. Reset-all zeroes every
    /// saved star, leaves only the second of the first three levels active and brings the FE_Title
    /// loads to three.
    /// </summary>
    [Fact]
    public void SaveToolsOpenAllResetAllAndTitleResetsWorldOne()
    {
        Enter("FE_LevelChoose1NGUI");
        var open = Make<FE_debugOpenAllLevels>("Open");
        Engine.Frame(0.1f);
        open.gameObject.SendMessage("OnClick");
        Assert.All(PlayerPrefsX.GetBoolArray("lvlActivated", false, 73), Assert.True);
        Assert.Equal(2, Count("LoadLevel FE_LevelChoose1NGUI"));

        for (int i = 0; i < 73; i++) sceneManager.starsCollLevel[i] = 2;
        Enter("FE_Title");
        var reset = Make<FE_debugResetSaveData>("Reset");
        Engine.Frame(0.1f);
        reset.gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { 0, 2 }, new[] { 24, 25 }.Select(i => sceneManager.starsCollLevel[i]));
        Engine.Frame(0.1f);

        var all = Make<FE_debugResetSaveDataTitle>("ResetAll");
        Engine.Frame(0.1f);
        all.gameObject.SendMessage("OnClick");
        Assert.All(PlayerPrefsX.GetIntArray("StarsCollLevel", 9, 73), s => Assert.Equal(0, s));
        Assert.Equal(new[] { false, true, false }, PlayerPrefsX.GetBoolArray("lvlActivated", true, 73).Take(3));
        Assert.Equal(3, Count("LoadLevel FE_Title"));
    }
}
