// In a level: the robot, stars, HUD, gems, level end and the end, pause and map buttons (J8 to J16),
// then the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Builds a bare star object with a renderer and box collider at the given position; the tests
    /// attach coinScript to it afterwards.
    /// </summary>
    static GameObject StarAt(Vector3 position)
    {
        GameObject g = Obj("Star", typeof(Renderer), typeof(BoxCollider));
        g.transform.position = position;
        return g;
    }

    [Fact]
    public void J8_ThrustLiftsWithTheJetSoundAndReleaseEndsIt()
    {
        // Holding space for a second is expected to give an upward speed above 15, one thrustStart
        // sound, and a jet source that keeps playing at pitch 1.5 and full volume.
        Movement m = Robot();
        Input.SetKey("space", true);
        Run(1, 0.1f);
        Assert.True(m.rigidbody.velocity.y > 15);
        Assert.Equal(1, Count("Sound thrustStart 0.25"));
        Assert.True(m.audio.isPlaying);
        Assert.Equal(1.5f, m.audio.pitch);
        Assert.Equal(1, m.audio.volume);

        // Releasing space is expected to play thrustEnd at once and stop the source. Its volume
        // should then keep falling, ending below 0.1 after another second.
        Input.SetKey("space", false);
        Engine.Frame(0.1f);
        Assert.Equal(1, Count("Sound thrustEnd 0.8"));
        Assert.False(m.audio.isPlaying);
        Run(1, 0.1f);
        Assert.True(m.audio.volume < 0.1f);
    }

    [Fact]
    public void J9_AKeySpinsIntoTheBackLayerAndZBackOut()
    {
        Movement m = Robot();
        Engine.Frame(0.1f);
        Input.SetKey("a", true);
        // Pressing a is expected to move the robot from z 0 to the back layer at z 8, tint cloak A
        // to (0, 0.3, 1) and play spinInto once.
        Run(0.3f, 0.1f);
        Assert.Equal(8, m.transform.position.z);
        Assert.Equal(new Color(0, 0.3f, 1), m.roboCloakColA.renderer.material.color);
        Assert.Equal(1, Count("Sound spinInto"));
        // The key is released and half a second passes before z is held. Z is then expected to
        // bring the robot back to z 0, turn cloak B red and play spinOut once.
        Input.SetKey("a", false);
        Run(0.5f, 0.1f);
        Input.SetKey("z", true);
        Run(0.3f, 0.1f);
        Assert.Equal(0, m.transform.position.z);
        Assert.Equal(new Color(1, 0, 0), m.roboCloakColB.renderer.material.color);
        Assert.Equal(1, Count("Sound spinOut"));
    }

    [Fact]
    public void J10_LargePillGrowsTheRobotAndTheEyesSmileForASecond()
    {
        Movement m = Robot();
        // The pill is only a tagged box collider. The PillLarge tag set on the next line is what
        // marks it as the large pill.
        GameObject pill = At("Cake", Vector3.zero, typeof(BoxCollider));
        pill.tag = "PillLarge";
        Engine.Frame(0.1f);
        // The trigger is sent by hand, so no physics overlap is needed. The frame after it lets
        // Unity's deferred Destroy take effect before Assert.False checks the pill.
        m.gameObject.SendMessage("OnTriggerEnter", pill.collider);
        Engine.Frame(0.1f);
        // Expected result: scale 2 on each axis, mass 0.8, the pill gone and one cake sound. Happy
        // eyes replace the standard ones, and the standard eyes are back after a second.
        Assert.Equal(new Vector3(2, 2, 2), m.transform.localScale);
        Assert.Equal(0.8f, m.rigidbody.mass);
        Assert.False(pill);
        Assert.Equal(1, Count("Sound cake"));
        Assert.True(m.eyesHappy.active && !m.eyesStandard.active);
        Run(1, 0.1f);
        Assert.True(m.eyesStandard.active && !m.eyesHappy.active);
    }

    [Fact]
    public void J11_DragPullsTowardThePointerAndAPushesBackOut()
    {
        // The MainCamera-tagged camera at z -10 faces the robot, which floats without gravity at z
        // 8.
        At("Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
        GameObject robot = Obj("robot", typeof(Rigidbody));
        robot.rigidbody.useGravity = false;
        robot.transform.position = new Vector3(0, 0, 8);
        var drag = Make<movementDRAGSTYLE>(robot, d => d.RobotAnim = Animated("RobotAnim", "RoboTransform1"));
        // With the pointer at (1024, 384) and Fire1 held, the robot is expected to move right
        // faster than 1 while its vertical speed stays 0 to three places.
        Input.mousePosition = new Vector3(1024, 384, 0);
        Input.SetKey("Fire1", true);
        Run(0.2f, 0.1f);
        Assert.True(robot.rigidbody.velocity.x > 1);
        Assert.Equal(0, robot.rigidbody.velocity.y, 3);

        // After Fire1 is let go, a is held for a zero-length frame and then a 0.1 frame. The robot
        // at z 8 should then move toward the camera at below -100 on z, and RobotAnim should play.
        Input.SetKey("Fire1", false);
        Input.SetKey("a", true);
        Engine.Frame(0);
        Engine.Frame(0.1f);
        Assert.True(robot.rigidbody.velocity.z < -100);
        Assert.True(drag.RobotAnim.animation.isPlaying);
    }

    [Fact]
    public void J12_StarFliesToTheRobotAndCountsOnItsTouch()
    {
        Movement m = Robot();
        // The star starts 3 units right of the robot and gets its particle prefab and two clips.
        // On creation its colour is expected to be orange (1, 0.4, 0).
        var star = Make<coinScript>(StarAt(new Vector3(3, 0, 0)), c =>
        {
            c.starCollect = Particles("StarPS");
            c.starCollStartAudio = Clip("swoosh");
            c.starCollAudio = Clip("collect");
        });
        Assert.Equal(new Color(1, 0.4f, 0), star.renderer.material.color);
        // Within half a second the star should have flown past x 2 toward the robot at the origin,
        // playing swoosh once.
        Run(0.5f, 0.1f);
        Assert.True(star.transform.position.x < 2);
        Assert.Equal(1, Count("Sound swoosh"));

        // The touch is sent from the star's side with the robot's collider. One frame later there
        // should be one star counted, the star destroyed and a StarPS clone spawned.
        star.gameObject.SendMessage("OnTriggerEnter", m.collider);
        Engine.Frame(0.1f);
        Assert.Equal(1, sceneManager.starsCollected);
        Assert.False(star);
        Assert.True(GameObject.Find("StarPS(Clone)"));
    }

    [Fact]
    public void J13_HudLoadsItsSceneAndPopsTheLiveStarCount()
    {
        // After one frame the HUD manager is expected to have loaded FE_InGameNGUI additively
        // once. The star label should start at "0" with its pop tween off.
        Make<NguiInGameManager>("HUD");
        var stars = Make<FE_IG_starsColl>("StarsLabel", null, typeof(UILabel), typeof(TweenScale));
        Engine.Frame(0.1f);
        Assert.Equal(1, Count("LoadLevelAdditive FE_InGameNGUI"));
        Assert.Equal("0", stars.GetComponent<UILabel>().text);
        Assert.False(stars.GetComponent<TweenScale>().enabled);

        // Setting starsCollected to 2 should update the label on the next frame and switch the
        // TweenScale on. A tenth of a second later the tween is off again.
        sceneManager.starsCollected = 2;
        Engine.Frame(0.02f);
        Assert.Equal("2", stars.GetComponent<UILabel>().text);
        Assert.True(stars.GetComponent<TweenScale>().enabled);
        Run(0.1f, 0.02f);
        Assert.False(stars.GetComponent<TweenScale>().enabled);
    }

    [Fact]
    public void J14_ChestDropsItsGemAndTheRobotCollectsIt()
    {
        Movement m = Robot();
        // The chest starts inactive and has an _GemAnim child at (0, 2, 0), which is where the
        // dropped gem is expected to appear.
        GameObject chest = Animated("chestWooden", "chestOpenAnim");
        chest.SetActive(false);
        At("_GemAnim", new Vector3(0, 2, 0)).transform.parent = chest.transform;
        // The gem template carries its own Gems component and clip. The chest's gemNumber of 2 is
        // expected to end up on the dropped clone.
        GameObject gem = Obj("Gem", typeof(Renderer));
        gem.AddComponent<Animation>().AddClip(new AnimationClip(), "GemRotation");
        gem.AddComponent<Gems>().gemCollect = Clip("gem");
        var open = Make<chestOpen>(chest, c =>
        {
            c.gem = gem;
            c.particleAppear = Particles("Sparkle");
            c.chestOpenAudio = Clip("chest");
            c.gemNumber = 2;
        });
        // A robot collision starts the open animation. After 1.1 s the chestOpen component should
        // be gone and a Gem clone should sit at the child's (0, 2, 0).
        chest.SendMessage("OnCollisionEnter", new Collision(m.gameObject));
        Assert.True(chest.animation.isPlaying);
        Run(1.1f, 0.1f);
        Assert.False(open);
        GameObject dropped = GameObject.Find("Gem(Clone)");
        Assert.Equal(new Vector3(0, 2, 0), dropped.transform.position);
        Assert.Equal(2, dropped.GetComponent<Gems>().gemNumber);

        // Touching the dropped gem should remove it and set entry 2 of the saved nine-entry
        // gemsCollected array, matching the gem's number.
        dropped.SendMessage("OnCollisionEnter", new Collision(m.gameObject));
        Engine.Frame(0.1f);
        Assert.False(dropped);
        Assert.True(PlayerPrefsX.GetBoolArray("gemsCollected", false, 9)[2]);
        Assert.Equal(1, Count("Sound chest"));
        Assert.Equal(1, Count("Sound gem"));
    }

    [Fact]
    public void J15_EndPlatformClearsTheLevelAndTheNextOneUnlocks()
    {
        // Level 4 is entered and the robot is placed at (3, 1, 0). The HUD object carries the
        // IGgui tag and is expected to be removed when the level ends.
        Enter(4);
        Movement m = Robot(new Vector3(3, 1, 0));
        GameObject hud = new GameObject("HUD") { tag = "IGgui" };
        var end = Make<endPlatformScript>("PlatformEnd", e => { e.endPoof = Obj("Poof"); e.levelEndAudio = Clip("fanfare"); }, typeof(AudioSource));
        Run(3.1f, 0.1f);
        // On contact the platform should load BRIROVEL_guiLevelCleared additively and store the
        // robot's last position, (3, 1, 0), in Movement.shipFinalPos. It should also destroy the
        // robot and the HUD, spawn a Poof clone and play the fanfare.
        end.gameObject.SendMessage("OnCollisionEnter", new Collision(m.gameObject));
        Engine.Frame(0.1f);
        Assert.Equal(1, Count("LoadLevelAdditive BRIROVEL_guiLevelCleared"));
        Assert.Equal(new Vector3(3, 1, 0), Movement.shipFinalPos);
        Assert.False(m);
        Assert.False(hud);
        Assert.True(GameObject.Find("Poof(Clone)"));
        Assert.Equal(1, Count("Sound fanfare"));

        // With 5 stars in level 4, the cleared manager unlocks level 5 and adds 5 to the total. It
        // also saves 5 at index 4 of the 73-entry StarsCollLevel array.
        sceneManager.starsCollected = 5;
        Make<FE_LevelClearedManager>("Cleared");
        Engine.Frame(0.1f);
        Assert.True(sceneManager.lvlActivated[5]);
        Assert.Equal(5, sceneManager.totalStarsCollected);
        Assert.Equal(5, PlayerPrefsX.GetIntArray("StarsCollLevel", 0, 73)[4]);
    }

    [Fact]
    public void J16_ReplayRestoresTimeGravityAndVolumeAndReloads()
    {
        // Time, gravity and volume are first set to stopped or changed values, so that each reset
        // by the button can be seen.
        Enter(7);
        Time.timeScale = 0;
        Physics.gravity = Vector3.zero;
        AudioListener.volume = 0.2f;
        // The replay click should restore timeScale 1, gravity (0, -9.8, 0) and listener volume 1,
        // and load AEJ_World1_Level7 again. Two such loads are counted in all.
        Make<FE_Butn_lvlEnd_Replay>("Replay").gameObject.SendMessage("OnClick");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new Vector3(0, -9.8f, 0), Physics.gravity);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(2, Count("LoadLevel AEJ_World1_Level7"));
    }

    [Fact]
    public void TurningTiltAndLayerColours()
    {
        // Holding left for 0.2 s is expected to roll the robot to a z angle between 1 and 90
        // degrees.
        Movement left = Robot();
        Input.SetKey("left", true);
        Run(0.2f, 0.1f);
        Assert.InRange(left.transform.eulerAngles.z, 1, 90);
        Input.SetKey("left", false);
        // A device tilt of +1 on x rolls the other way, into 270 to 359 degrees. The left key is
        // released first so that the key no longer acts.
        Input.acceleration = new Vector3(1, 0, 0);
        // This robot starts at z 4, between the layers, where cloak A is expected to be green (0,
        // 1, 0.3).
        Movement tilted = Robot(new Vector3(0, 0, 4));
        Run(0.2f, 0.1f);
        Assert.InRange(tilted.transform.eulerAngles.z, 270, 359);
        Assert.Equal(new Color(0, 1, 0.3f), tilted.roboCloakColA.renderer.material.color);
        // A robot 0.05 short of the back layer should be set to exactly z 8 within one frame.
        tilted.transform.position = new Vector3(0, 0, 7.95f);
        Engine.Frame(0.1f);
        Assert.Equal(8, tilted.transform.position.z);
    }

    [Fact]
    public void LayerPushIsBlockedAheadAndSwipesSwapLayers()
    {
        Movement m = Robot();
        // The wall at z 2 stands directly behind the robot, in the path of a push toward z 8.
        GameObject wall = At("Wall", new Vector3(0, 0, 2), typeof(BoxCollider));
        Engine.Frame(0.1f);
        // With the wall there, pressing a still plays RobotAnim but leaves z at 0 and plays no
        // spinInto.
        Input.SetKey("a", true);
        Run(0.3f, 0.1f);
        Assert.Equal(0, m.transform.position.z);
        Assert.True(m.RobotAnim.animation.isPlaying);
        Assert.Equal(0, Count("Sound spinInto"));

        Object.Destroy(wall);
        Run(0.5f, 0.1f);
        // An upward touch move of 30 for one frame, followed by no touches, should swap the robot
        // to z 8. A leftward move of 30 then swaps it back to z 0.
        Input.SetTouches(new Touch { deltaPosition = new Vector2(0, 30) });
        Engine.Frame(0.1f);
        Input.SetTouches();
        Run(0.5f, 0.1f);
        Assert.Equal(8, m.transform.position.z);
        Input.SetTouches(new Touch { deltaPosition = new Vector2(-30, 0) });
        Engine.Frame(0.1f);
        Input.SetTouches();
        Run(0.2f, 0.1f);
        Assert.Equal(0, m.transform.position.z);
    }

    [Fact]
    public void DragRobotJoltsIntoTheScreenOnlyWhenNothingIsAhead()
    {
        // No camera is made here. The robot floats at the origin with a wall 2 units ahead on z.
        GameObject robot = Obj("robot", typeof(Rigidbody));
        robot.rigidbody.useGravity = false;
        var drag = Make<movementDRAGSTYLE>(robot, d => d.RobotAnim = Animated("RobotAnim", "RoboTransform1"));
        GameObject wall = At("Wall", new Vector3(0, 0, 2), typeof(BoxCollider));
        // Holding a with the wall ahead should play RobotAnim but leave the z speed at 0.
        Input.SetKey("a", true);
        Run(0.2f, 0.1f);
        Assert.Equal(0, robot.rigidbody.velocity.z);
        Assert.True(drag.RobotAnim.animation.isPlaying);

        // The wall is destroyed and 0.6 s pass. Then a is released for one frame and pressed
        // again, and the new press should give a z speed above 100.
        Object.Destroy(wall);
        Run(0.6f, 0.1f);
        Input.SetKey("a", false);
        Engine.Frame(0.1f);
        Input.SetKey("a", true);
        Run(0.2f, 0.1f);
        Assert.True(robot.rigidbody.velocity.z > 100);
    }

    [Fact]
    public void WaterSlowsTheRobotAndHardHitsHurtWithOneBumpAtATime()
    {
        Movement m = Robot();
        // waterBody is switched on by hand before the trigger is sent.
        m.waterBody = true;
        GameObject water = At("Water", Vector3.zero, typeof(BoxCollider)), rock = At("Rock", Vector3.zero, typeof(BoxCollider));
        water.tag = "WaterBody";
        Engine.Frame(0.1f);
        // Entering a WaterBody trigger should raise drag to 2, switch the clip to bubbles and
        // spawn a WaterSplash clone. Leaving should drop drag to 0.3 and bring back the thrust
        // clip.
        m.gameObject.SendMessage("OnTriggerEnter", water.collider);
        Assert.Equal(2, m.rigidbody.drag);
        Assert.Equal("bubbles", m.audio.clip.name);
        Assert.True(GameObject.Find("WaterSplash(Clone)"));
        m.gameObject.SendMessage("OnTriggerExit", water.collider);
        Assert.Equal(0.3f, m.rigidbody.drag);
        Assert.Equal("thrust", m.audio.clip.name);

        // Two hits at relative velocity 12 on x are sent back to back. Ouch eyes should replace
        // the happy ones, and only one bump should sound.
        m.gameObject.SendMessage("OnCollisionEnter", new Collision(rock, new Vector3(12, 0, 0)));
        m.gameObject.SendMessage("OnCollisionEnter", new Collision(rock, new Vector3(12, 0, 0)));
        Assert.True(m.eyesOuch.active && !m.eyesHappy.active);
        Assert.Equal(1, Count("Sound bump"));
        // After 1.2 s the ouch eyes are gone. A hit at 10 on x then leaves them off, while a hit
        // at 12 on y plays a second bump.
        Run(1.2f, 0.1f);
        Assert.False(m.eyesOuch.active);
        m.gameObject.SendMessage("OnCollisionEnter", new Collision(rock, new Vector3(10, 0, 0)));
        Assert.False(m.eyesOuch.active);
        m.gameObject.SendMessage("OnCollisionEnter", new Collision(rock, new Vector3(0, 12, 0)));
        Assert.Equal(2, Count("Sound bump"));
    }

    [Fact]
    public void StarsOffTheLayerWaitAndTheStandInCountsStarsAfterTheRobotIsGone()
    {
        Movement m = Robot();
        // The stars sit 2.5 and 1.5 units from the robot on z. Only the nearer one should activate
        // within 0.2 s.
        var back = Make<coinScript>(StarAt(new Vector3(1, 0, 2.5f)));
        var near = Make<coinScript>(StarAt(new Vector3(1, 0, 1.5f)), c => c.starCollStartAudio = Clip("swoosh"));
        Run(0.2f, 0.1f);
        Assert.False(back.coinActivated);
        Assert.True(near.coinActivated);

        // shipFinalPos is set before the robot is destroyed. cameraRotate is then expected to
        // create a RoboStandIn object within one frame.
        Movement.shipFinalPos = m.transform.position;
        Object.Destroy(m.gameObject);
        Make<cameraRotate>("Camera");
        Engine.Frame(0.1f);
        GameObject standIn = GameObject.Find("RoboStandIn");
        standIn.SendMessage("OnTriggerEnter", At("Rock", Vector3.zero, typeof(BoxCollider)).collider);
        standIn.SendMessage("OnTriggerEnter", near.collider);
        Engine.Frame(0.1f);
        Assert.Equal(1, sceneManager.starsCollected);
        Assert.False(near);
        // Creating a sceneManager is expected to set the static starsCollected back to 0.
        Make<sceneManager>("SceneManager");
        Assert.Equal(0, sceneManager.starsCollected);
    }

    [Fact]
    public void HudLabelsShowTheLevelItsTotalAndTheGuiBoxes()
    {
        Enter(5);
        // Level 5's figures are set directly: 10 stars in the level, a best of 4, a total of 30
        // and 3 collected now.
        sceneManager.totalLvlStars[5] = 10;
        sceneManager.prevBestCollStars[5] = 4;
        sceneManager.totalStarsCollected = 30;
        sceneManager.starsCollected = 3;
        var number = Make<FE_IG_levelNo>("LevelNo", null, typeof(UILabel));
        var total = Make<FE_IG_starsTotal>("Total", null, typeof(UILabel));
        Make<GameGui>("Gui");
        // After one frame the level label should read "5" and the total label "10". GameGui should
        // have drawn exactly the TOTAL, COINS and BEST boxes, in that order.
        Engine.Frame(0.1f);
        Assert.Equal("5", number.GetComponent<UILabel>().text);
        Assert.Equal("10", total.GetComponent<UILabel>().text);
        Assert.Equal(new[] { "TOTAL: 30", "COINS: 3 / 10", "BEST: 4" }, GUI.drawn.Select(d => d.text));
    }

    [Fact]
    public void GemsDoorsAndJellyNeedEnoughGems()
    {
        // Gems 0 and 1 are marked as collected, so two gems are held.
        sceneManager.gemsCollected[0] = sceneManager.gemsCollected[1] = true;
        Movement m = Robot();
        GameObject shown = Animated("Shown", "GemRotation"), hidden = Animated("Hidden", "GemRotation");
        shown.AddComponent<Renderer>();
        // The FE_Gems numbered 1 stays, while the one numbered 5 should be destroyed on the first
        // frame.
        Make<FE_Gems>(shown, g => g.gemNumber = 1);
        Make<FE_Gems>(hidden, g => g.gemNumber = 5);
        GameObject door = Animated("DoorSwing", "GingerBreadDoorOpen"), post = new GameObject("Post");
        // Both doors share one swing object. The door needing 3 gems stays shut, and the one
        // needing 2 plays GingerBreadDoorOpen.
        var locked = Make<GingerLockDoor>("Door", d => { d.gemsNeeded = 3; d.doorSwingOpen = door; }, typeof(BoxCollider));
        var opens = Make<GingerLockDoor>("Door", d =>
        {
            d.gemsNeeded = 2; d.doorSwingOpen = door; d.doorOpenSFX = Clip("door"); d.postRemove = post;
            d.starsExplode = d.collisionBreak = Obj("Burst");
        }, typeof(BoxCollider));
        Engine.Frame(0.1f);
        Assert.True(shown);
        Assert.False(hidden);
        locked.gameObject.SendMessage("OnCollisionEnter", new Collision(m.gameObject));
        Assert.False(door.animation.isPlaying);
        opens.gameObject.SendMessage("OnCollisionEnter", new Collision(m.gameObject));
        Assert.True(door.animation.isPlaying);
        // 1.1 s after opening, the post should be destroyed and the opened door's collider
        // removed.
        Run(1.1f, 0.1f);
        Assert.False(post);
        Assert.False(opens.collider);

        GameObject bounce = Animated("Jelly", "GemJellyBlockDestroy"), breaks = Animated("Jelly", "GemJellyBlockDestroy");
        AudioClip[] boing = { Clip("boing"), Clip("boing"), Clip("boing") };
        // The jelly needing 3 gems bounces: its x scale is above 2 after 0.01 s and back to (2, 2,
        // 1) by 0.8 s. The one needing 2 plays its destroy animation, is removed and leaves a
        // Splash clone.
        Make<JellySpring>(bounce, j => { j.gemsNeeded = 3; j.boingSound = boing; });
        Make<JellySpring>(breaks, j => { j.gemsNeeded = 2; j.boingSound = boing; j.WaterSplashPS = Obj("Splash"); });
        bounce.SendMessage("OnCollisionEnter", new Collision(m.gameObject));
        breaks.SendMessage("OnCollisionEnter", new Collision(m.gameObject));
        Engine.Frame(0.01f);
        Assert.True(bounce.transform.localScale.x > 2);
        Assert.True(breaks.animation.isPlaying);
        Run(0.8f, 0.1f);
        Assert.Equal(new Vector3(2, 2, 1), bounce.transform.localScale);
        Assert.False(breaks);
        Assert.True(GameObject.Find("Splash(Clone)"));
        // Each of the two jelly hits plays one boing.
        Assert.Equal(2, Count("Sound boing"));
    }

    [Fact]
    public void ClearedLevelAddsOnlyTheGainSavesItAndUnlocksNothingPastTheLast()
    {
        // Worked gain: with a best of 2, a total of 10 and 5 collected, the total becomes 10 + (5
        // - 2) = 13 and the best becomes 5.
        Enter(4);
        sceneManager.prevBestCollStars[4] = 2;
        sceneManager.totalStarsCollected = 10;
        sceneManager.starsCollected = 5;
        Make<FE_LevelClearedManager>("Cleared");
        Engine.Frame(0.1f);
        Assert.Equal(13, sceneManager.totalStarsCollected);
        // A later run with 3 stars is below the best of 5, so neither the total nor the best
        // changes.
        sceneManager.starsCollected = 3;
        Make<FE_LevelClearedManager>("Cleared");
        Engine.Frame(0.1f);
        Assert.Equal(13, sceneManager.totalStarsCollected);
        Assert.Equal(5, sceneManager.prevBestCollStars[4]);

        // Clearing level 72 is expected to run its frame without marking lvlActivated[72].
        Enter(72);
        sceneManager.starsCollected = 0;
        Make<FE_LevelClearedManager>("Cleared");
        Engine.Frame(0.1f);
        Assert.False(sceneManager.lvlActivated[72]);

        // JustLoadTitleScreen reads back the saved data. The total of 13, the bests 0, 5, 0 for
        // levels 3 to 5, and level 5 unlocked should all return.
        Make<JustLoadTitleScreen>("Boot");
        Assert.Equal(13, sceneManager.totalStarsCollected);
        Assert.Equal(new[] { 0, 5, 0 }, sceneManager.prevBestCollStars.Skip(3).Take(3));
        Assert.True(sceneManager.lvlActivated[5]);
    }

    [Fact]
    public void ClearedScreenSmileyLabelAndOnGuiButtons()
    {
        Enter(4);
        // With 9 of 9 stars, the smiley should be active and the label should read "You collected
        // 9/9 stars" after 0.6 s. With 8 of 9, the smiley should be inactive.
        sceneManager.totalLvlStars[4] = 9;
        sceneManager.starsCollected = 9;
        GameObject happy = Make<FE_LevelClearedSmiley>("Smiley").gameObject;
        Make<UILabel>("Label_YouCollect");
        Make<FE_StarsCollectedLabel>("Label");
        Run(0.6f);
        Assert.True(happy.active);
        Assert.Equal("You collected 9/9 stars", GameObject.Find("Label_YouCollect").GetComponent<UILabel>().text);
        sceneManager.starsCollected = 8;
        GameObject sad = Make<FE_LevelClearedSmiley>("Smiley").gameObject;
        Engine.Frame(0.1f);
        Assert.False(sad.active);

        // The MusicManager clone is marked to survive loads. After the click at x 204 it is
        // expected to be gone.
        Object.DontDestroyOnLoad(new GameObject("MusicManager(Clone)"));
        // The old cleared manager saves 8 as level 4's best as soon as it is made, then handles
        // clicks through OnGUI.
        Make<FE_LevelClearedManager_OLD>("Cleared");
        Assert.Equal(8, PlayerPrefsX.GetIntArray("prevBestCollStars", 0, 73)[4]);
        // A new manager is made before each click. Clicks at x 512, 819 and 204 choose replay,
        // next level and level choice. After the replay click the drawn GUI includes "Level: 4
        // Cleared!" and starsCollLevel[4] is 0.
        ClickGui(512, 500);
        Assert.Contains(GUI.drawn, d => d.text == "Level: 4 Cleared!");
        Assert.Equal(0, sceneManager.starsCollLevel[4]);
        Assert.Equal(2, Count("LoadLevel AEJ_World1_Level4"));
        Make<FE_LevelClearedManager_OLD>("Cleared");
        ClickGui(819, 500);
        Assert.Equal("AEJ_World1_Level5", Application.loadedLevelName);
        Make<FE_LevelClearedManager_OLD>("Cleared");
        ClickGui(204, 500);
        Assert.Equal("FE_LevelChoose", Application.loadedLevelName);
        Assert.False(GameObject.Find("MusicManager(Clone)"));
    }

    [Fact]
    public void PauseMapNextMenuAndWorldButtons()
    {
        Enter(7);
        GameObject menu = new GameObject("MenuPause");
        menu.SetActive(false);
        // The pause and map buttons share one menu object, which starts hidden.
        var pause = Make<FE_IG_PauseBut>("Pause", p => p.menuPause = menu);
        var map = Make<FE_Butn_lvlEnd_Map>("Map", p => p.menuPause = menu);
        Engine.Frame(0.1f);
        // Expected sequence: pause stops time and shows the menu, and map hides the menu but
        // leaves time stopped. Pause again restarts time, with the menu still hidden.
        pause.gameObject.SendMessage("OnClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(menu.active);
        map.gameObject.SendMessage("OnClick");
        Assert.False(menu.active);
        Assert.Equal(0, Time.timeScale);
        pause.gameObject.SendMessage("OnClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(menu.active);

        Time.timeScale = 0;
        // From level 7, Next loads AEJ_World1_Level8 and sets time back to 1. The menu button
        // loads whatever lvlLoad names and also restores time.
        Make<FE_Butn_lvlEnd_Next>("Next").gameObject.SendMessage("OnClick");
        Engine.Frame(0.1f);
        Assert.Equal("AEJ_World1_Level8", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Make<FE_Butn_lvlEnd_Menu>("Menu", b => b.lvlLoad = "FE_LevelChooseNGUI").gameObject.SendMessage("OnClick");
        Engine.Frame(0.1f);
        Assert.Equal("FE_LevelChooseNGUI", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);

        // This music clone is marked to survive loads. The world button should still destroy it
        // before loading FE_WorldChooseNGUI.
        GameObject music = new GameObject("MusicManager(Clone)");
        Object.DontDestroyOnLoad(music);
        Make<FE_Butn_lvlEnd_World>("World").gameObject.SendMessage("OnClick");
        Engine.Frame(0.1f);
        Assert.False(music);
        Assert.Equal("FE_WorldChooseNGUI", Application.loadedLevelName);
    }

    [Fact]
    public void ColliderClicksLoadTheMenuOrTheNextLevelAndThePauseCameraStaysInBounds()
    {
        Enter(3);
        At("Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
        // The Next collider is at x 5 and the logo at the origin. The pointer at x 844.5 should
        // land on Next, which loads level 4 after level 3.
        Make<guiLoadNextLevel>(At("Next", new Vector3(5, 0, 0), typeof(BoxCollider)));
        Make<guiLoadMenu>(At("Logo", Vector3.zero, typeof(BoxCollider)));
        Input.mousePosition = new Vector3(844.5f, 384, 0);
        Input.SetMouseButton(0, true);
        Engine.Frame(0.1f);
        Assert.Equal("AEJ_World1_Level4", Application.loadedLevelName);

        // A fresh camera and logo are made, and the button is released and pressed again with the
        // pointer at x 512. This should load FE_LevelChoose and remove the unprotected music
        // object.
        At("Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
        GameObject music = new GameObject("MusicManager(Clone)");
        Make<guiLoadMenu>(At("Logo", Vector3.zero, typeof(BoxCollider)));
        Input.SetMouseButton(0, false);
        Input.SetMouseButton(0, true);
        Input.mousePosition = new Vector3(512, 384, 0);
        Engine.Frame(0.1f);
        Assert.Equal("FE_LevelChoose", Application.loadedLevelName);
        Assert.False(music);

        // The pause camera starts at z -25. A single touch dragging 2000 to the left should stop
        // it at x 7.5.
        GameObject cam = At("PauseCam", new Vector3(0, 0, -25));
        Make<PauseCamPinchZoom>(cam, p => p.zoomAmount = 2);
        Input.SetTouches(new Touch { deltaPosition = new Vector2(-2000, 0) });
        Engine.Frame(0.1f);
        Assert.Equal(7.5f, cam.transform.position.x);
        // Two touches zoom by zoomAmount 2, moving z from -25 to -23. With no touches, z returns
        // to -25.
        Input.SetTouches(new Touch(), new Touch { position = new Vector2(200, 0) });
        Engine.Frame(0.1f);
        Assert.Equal(-23, cam.transform.position.z);
        Input.SetTouches();
        Engine.Frame(0.1f);
        Assert.Equal(-25, cam.transform.position.z);
    }
}
