// What the tests share: a fresh engine and game state for each test, the build list, and objects
// built as a scene builds them (inactive while their fields are filled, then woken).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    /// <summary>Build index n (1..72) is level n; the front-end scenes follow.</summary>
    static readonly string[] Levels = new[] { "Boot" }
        .Concat(Enumerable.Range(1, 72).Select(n => "AEJ_World1_Level" + n))
        .Concat(new[] { "FE_Title", "FE_LevelChoose", "FE_LevelChoose2", "FE_LevelChooseNGUI", "FE_WorldChooseNGUI",
            "FE_LevelChoose1NGUI", "FE_LevelChoose2NGUI", "FE_LevelChoose3NGUI", "FE_InGameNGUI", "FE_EndRotate",
            "BRIROVEL_guiLevelCleared", "World1", "Tutorial1" })
        .Concat(Enumerable.Range(1, 20).Select(n => "BRIROVEL_World1_Level" + n)).ToArray();

    protected GameTest()
    {
        Engine.Reset();
        Application.levelNames = Levels;
        sceneManager.starsCollLevel = new int[73];
        sceneManager.prevBestCollStars = new int[73];
        sceneManager.lvlActivated = new bool[73];
        sceneManager.totalLvlStars = new int[73];
        sceneManager.gemsCollected = new bool[9];
        sceneManager.totalStarsCollected = 0;
        sceneManager.starsCollected = 0;
        Movement.shipFuelTotal = Movement.shipFuelCurrent = 100;
        Movement.shipFinalPos = Vector3.zero;
        GravityManager.gravityOn = true;
        MusicManager.maxMusicVolume = 1;
    }

    /// <summary>An inactive object holding the given components, so fields can be filled first.</summary>
    protected static GameObject Obj(string name, params Type[] components)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>An active object at a place, holding the given components.</summary>
    protected static GameObject At(string name, Vector3 position, params Type[] components)
    {
        GameObject g = Obj(name, components);
        g.transform.position = position;
        g.SetActive(true);
        return g;
    }

    /// <summary>Adds a script to the object, fills its fields, then wakes the object.</summary>
    protected static T Make<T>(GameObject g, Action<T> fill = null) where T : Component
    {
        var c = g.AddComponent<T>();
        fill?.Invoke(c);
        g.SetActive(true);
        return c;
    }

    protected static T Make<T>(string name, Action<T> fill = null, params Type[] more) where T : Component
    {
        return Make(Obj(name, more), fill);
    }

    /// <summary>Loads a scene and lets the load take effect, as entering it would.</summary>
    protected static void Enter(int level) { Application.LoadLevel(level); Engine.Frame(0.1f); }
    protected static void Enter(string level) { Application.LoadLevel(level); Engine.Frame(0.1f); }

    /// <summary>Clicks the point for the next OnGUI pass and runs that frame.</summary>
    protected static void ClickGui(float x, float y) { GUI.Click(new Vector2(x, y)); Engine.Frame(0.1f); }

    protected static void Run(float seconds, float dt = 0.05f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += dt) Engine.Frame(dt);
    }

    protected static AudioClip Clip(string name, float length = 1) { return new AudioClip { name = name, length = length }; }

    /// <summary>An inactive prefab holding a particle system.</summary>
    protected static ParticleSystem Particles(string name) { return Obj(name, typeof(ParticleSystem)).GetComponent<ParticleSystem>(); }

    protected static void Hit(Component target, GameObject other, Vector3 relativeVelocity = default(Vector3), params Vector3[] contacts)
    {
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(other, relativeVelocity, contacts));
    }

    protected static int Count(string prefix) { return Engine.log.Count(l => l.StartsWith(prefix)); }

    /// <summary>An active object whose Animation holds clips of the given names, each 0.5 s long; the first is its default.</summary>
    protected static GameObject Animated(string name, params string[] clips)
    {
        GameObject g = Obj(name, typeof(Animation));
        foreach (string c in clips)
        {
            var clip = new AnimationClip { name = c, length = 0.5f };
            g.animation.AddClip(clip, c);
            g.animation.clip = g.animation.clip ?? clip;
        }
        g.SetActive(true);
        return g;
    }

    /// <summary>The player's robot with every part and sound that Movement uses.</summary>
    protected static Movement Robot(Vector3 position = default(Vector3))
    {
        GameObject g = Obj("robot", typeof(Rigidbody), typeof(AudioSource), typeof(BoxCollider));
        g.tag = "Player";
        g.transform.position = position;
        g.rigidbody.useGravity = false;
        return Make<Movement>(g, m =>
        {
            m.RobotAnim = Animated("RobotAnim", "RoboTransform1");
            m.robotHead = Animated("Head", "RR_HeadTilt_L", "RR_HeadTilt_R");
            m.robotFootL = Animated("FootL", "RR_FootL_Push");
            m.robotFootR = Animated("FootR", "RR_FootR_Push");
            m.roboCloakColA = At("CloakA", Vector3.zero, typeof(Renderer));
            m.roboCloakColB = At("CloakB", Vector3.zero, typeof(Renderer));
            m.eyesStandard = new GameObject("EyesStandard");
            m.eyesHappy = new GameObject("EyesHappy");
            m.eyesOuch = new GameObject("EyesOuch");
            m.WaterSplashPS = Obj("WaterSplash");
            m.thrusterStartAudio = new[] { Clip("thrustStart") };
            m.thrusterAudio = Clip("thrust", 100);
            m.thrusterEndAudio = new[] { Clip("thrustEnd") };
            m.thrustBubblesAudio = Clip("bubbles", 100);
            m.RoboBumpAudio = new[] { Clip("bump"), Clip("bump"), Clip("bump"), Clip("bump") };
            m.eatCake = Clip("cake");
            m.drinkBottle = Clip("bottle");
            m.eatPill = Clip("pill");
            m.splashRobotAudio = Clip("splash");
            m.spinInto = Clip("spinInto");
            m.spinOut = Clip("spinOut");
        });
    }
}
