// Hazards, breakables, doors and switches (J17 to J19), then the rules they rest on.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test checks one hazard, breakable, door or switch by building its script on an inactive
/// object, filling the fields it reads and waking it, then sending it collision or trigger messages
/// by hand. Time moves only through Engine.Frame and Run, so the asserts about timing rest on how
/// many frames each call runs. Results are read three ways: a destroyed object or component
/// converts to false, a spawned copy is found by its name with "(Clone)" appended, and sounds and
/// scene loads are counted as Engine.log lines that start with a prefix. The base constructor
/// resets the engine and the static game state, so no test sees another's robot, loads or gravity.
/// </summary>
public class HazardTests : GameTest
{
    /// <summary>
    /// All three clips share the name "crack", so a count by that prefix matches whichever clip is
    /// played.
    /// </summary>
    static AudioClip[] Cracks() { return new[] { Clip("crack"), Clip("crack"), Clip("crack") }; }

    [Fact]
    public void J17_SawKillsTheRobotAndTheLevelReloadsWithTheEndRotate()
    {
        // Build index 0 is "Boot", so index 6 is AEJ_World1_Level6, and this load is itself one of
        // the two loads counted later.
        Enter(6);
        Movement m = Robot(new Vector3(2, 3, 0));
        var saw = Make<circularSaw>("circularSawStatic", s => { s.playerDeathPS = Obj("Death"); s.playerDeathBitsPS = Obj("Bits"); });
        Hit(saw, m.gameObject);
        Engine.Frame(0.1f);
        // The robot's component converts to false here because the saw destroyed it during the hit
        // and the frame.
        Assert.False(m);
        // Because the base constructor set shipFinalPos to zero, this equality shows the death
        // recorded the robot's position at the moment it died.
        Assert.Equal(new Vector3(2, 3, 0), Movement.shipFinalPos);
        Assert.Equal(new Vector3(2, 3, 0), GameObject.Find("Death(Clone)").transform.position);
        Assert.Equal(1, Count("Sound bump"));
        // With dt 0.1 the loop runs t = 0, 0.1 … 1.4, which is 15 frames; the 1e-4 margin in Run
        // keeps float drift from adding a sixteenth.
        Run(1.5f, 0.1f);
        // Two loads: the Enter above and the reload after the death, which also adds the
        // FE_EndRotate scene once.
        Assert.Equal(2, Count("LoadLevel AEJ_World1_Level6"));
        Assert.Equal(1, Count("LoadLevelAdditive FE_EndRotate"));
    }

    [Fact]
    public void J18_AFastSmallRobotBreaksTheCrate()
    {
        Movement m = Robot();
        var crate = Make<BreakableBlock1>("Crate", c => { c.collisionBreakPS = Obj("Debris"); c.crateBreakAudio = Cracks(); });
        // A relative speed of 4 breaks the crate, while the later test shows a small robot at
        // speed 3 does not.
        Hit(crate, m.gameObject, new Vector3(4, 0, 0));
        Engine.Frame(0.1f);
        Assert.False(crate);
        Assert.True(GameObject.Find("Debris(Clone)"));
        Assert.Equal(1, Count("Sound crack 1"));
    }

    [Fact]
    public void J19_ButtonLightsUpInSequenceThenOpensTheDoor()
    {
        Movement m = Robot();
        Material on = new Material(), off = new Material();
        GameObject[] lights = { At("L1", Vector3.zero, typeof(Renderer)), At("L2", Vector3.zero, typeof(Renderer)) };
        GameObject doorObject = Obj("Door", typeof(Renderer));
        doorObject.transform.position = new Vector3(0, 2, 0);
        Make<DoorOpen>(doorObject, d => { d.numOfSwitches = 1; d.doorOpenAudio = Clip("door"); });
        var button = Make<DoorButtonScript>("Button", b =>
        {
            b.lightsActive = lights; b.doorLocked = new[] { doorObject }; b.lightsOnMat = on; b.lightsOffMat = off;
            b.buttonPressAnim = Animated("Press", "press"); b.laserLinesAudio = Clip("laser");
        }, typeof(Renderer), typeof(BoxCollider));
        // The lights already show the off material once the button wakes, before anything touches
        // it.
        Assert.Same(off, lights[0].renderer.material);

        // Hit runs synchronously, so the first light and the disabled collider can be checked with
        // no frame in between.
        Hit(button, m.gameObject);
        Assert.Same(on, lights[0].renderer.material);
        Assert.Same(off, lights[1].renderer.material);
        Assert.False(button.collider.enabled);
        // Five frames of 0.05 s are enough for the second light to come on, the door sound to play
        // once and the button to remove itself.
        Run(0.25f);
        Assert.Same(on, lights[1].renderer.material);
        Assert.Equal(1, Count("Sound door"));
        Assert.False(button);
        // The door began at y = 2 and ends four units higher.
        Run(4.5f, 0.1f);
        Assert.Equal(6, doorObject.transform.position.y);
    }

    [Fact]
    public void SawAndStomperSpareABigRobotAndTheStomperCrushesCrates()
    {
        Movement m = Robot();
        // At twice normal size neither the saw nor the stomper kills the robot, but the stomper
        // still crushes anything tagged "Crate".
        m.transform.localScale = new Vector3(2, 2, 2);
        var saw = Make<circularSaw>("Saw", s => { s.playerDeathPS = Obj("Death"); s.playerDeathBitsPS = Obj("Bits"); });
        var stomp = Make<stomper>("Stomper", s => { s.playerDeathPS = Particles("Squash"); s.crateDeathPS = Particles("Dust"); });
        Hit(saw, m.gameObject);
        Hit(stomp, m.gameObject);
        GameObject crate = At("Box", Vector3.zero);
        crate.tag = "Crate";
        Hit(stomp, crate);
        Run(1.6f, 0.1f);
        Assert.True(m);
        Assert.False(crate);
        Assert.True(GameObject.Find("Dust(Clone)"));
        // The trailing space in "LoadLevel " keeps LoadLevelAdditive lines out of these counts.
        Assert.Equal(0, Count("LoadLevel "));

        m.transform.localScale = Vector3.one;
        Hit(stomp, m.gameObject);
        Engine.Frame(0.1f);
        // Back at normal size the same stomper kills the robot; unlike the saw in J17, its death
        // reloads without the additive FE_EndRotate scene.
        Assert.False(m);
        Assert.True(GameObject.Find("Squash(Clone)"));
        Run(1, 0.1f);
        Assert.Equal(1, Count("LoadLevel "));
        Assert.Equal(0, Count("LoadLevelAdditive"));
    }

    [Fact]
    public void EnemiesDieToTheExplosionPushAndKillTheRobot()
    {
        Movement m = Robot();
        GameObject rig = new GameObject("Rig");
        GameObject hugo = Animated("Hugo", "Take 001");
        // Animated wakes the object, so it is put back to sleep to let Make fill the enemy's
        // fields before it wakes again.
        hugo.SetActive(false);
        // Hugo sits under a parent so the assert on rig shows that the whole parent, not only the
        // enemy, is destroyed.
        hugo.transform.parent = rig.transform;
        At("Enemy_StarSpawnNull", new Vector3(0, 1, 0)).transform.parent = hugo.transform;
        var enemy = Make<enemy1>(hugo, e =>
        {
            e.spiderHuge = true; e.starOffsetX = 1; e.spiderHogDeathSound = Clip("squish");
            e.enemyDeathPS = Obj("Burst"); e.enemyDeathStar = Obj("WaxStar");
        });
        // The pushing object carries no script; the enemy recognizes it only by the name
        // "ExplosionPush".
        Hit(enemy, At("ExplosionPush", Vector3.zero));
        Engine.Frame(0.1f);
        Assert.False(rig);
        // The star appears at the Enemy_StarSpawnNull child's position, (0, 1, 0).
        Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("WaxStar(Clone)").transform.position);
        Assert.Equal(1, Count("Sound squish"));

        GameObject spider = Animated("Spider", "Fly");
        spider.SetActive(false);
        new GameObject("Enemy_StarSpawnNull").transform.parent = spider.transform;
        // Without spiderHuge set, this enemy kills the robot on contact instead of dying to it.
        var killer = Make<enemy1>(spider, e => { e.playerDeathPS = Obj("Death"); e.playerDeathBitsPS = Obj("Bits"); });
        Hit(killer, m.gameObject);
        Run(1.6f, 0.1f);
        Assert.False(m);
        Assert.Equal(1, Count("LoadLevel "));
        Assert.Equal(1, Count("LoadLevelAdditive FE_EndRotate"));
    }

    [Fact]
    public void LavaAndMinesKillTheRobot()
    {
        Movement m = Robot(new Vector3(1, 0, 0));
        var pool = Make<lava>("Lava", l => l.playerDeathPS = Obj("Death"));
        // A plain rock entering the lava trigger leaves the robot alive and loads nothing.
        pool.gameObject.SendMessage("OnTriggerEnter", At("Rock", Vector3.zero, typeof(BoxCollider)).collider);
        Run(1.1f, 0.1f);
        Assert.True(m);
        pool.gameObject.SendMessage("OnTriggerEnter", m.collider);
        Run(1.1f, 0.1f);
        Assert.False(m);
        Assert.Equal(1, Count("LoadLevel "));

        // The lava destroyed the first robot, so a new one is built for the mine.
        m = Robot(new Vector3(1, 0, 0));
        var mine = Make<mineScript>("Mine", s => { s.mineExplosion = Obj("Blast"); s.mineExplosion2 = Obj("Blast2"); s.mineExplodeAudio = Clip("mine"); }, typeof(Renderer));
        Hit(mine, m.gameObject);
        mine.gameObject.SendMessage("OnTriggerEnter", m.collider);
        // After 2.9 s the mine still exists and has swelled slightly; 0.2 s more and it is gone,
        // so it goes off between 2.9 and 3.1 s after it was triggered.
        Run(2.9f, 0.1f);
        Assert.True(mine);
        Assert.InRange(mine.transform.localScale.x, 1.01f, 1.1f);
        Run(0.2f, 0.1f);
        Assert.False(mine);
        Assert.True(GameObject.Find("Blast2(Clone)"));
        Assert.Equal(1, Count("Sound mine"));

        var push = Make<mineExplosionTrigger>("ExplosionPush", t => { t.playerDeathPS = Obj("Death"); t.playerDeathBitsPS = Obj("Bits"); });
        Hit(push, m.gameObject);
        Run(0.6f, 0.1f);
        Assert.False(m);
        // The push object has shrunk to zero scale within 0.6 s of killing the robot.
        Assert.Equal(Vector3.zero, push.transform.localScale);
        Run(1.5f, 0.1f);
        // Two reloads in all: one from the lava death and one from this push death, with
        // FE_EndRotate added once.
        Assert.Equal(2, Count("LoadLevel "));
        Assert.Equal(1, Count("LoadLevelAdditive FE_EndRotate"));
        Assert.False(push);
    }

    [Fact]
    public void CrateBreaksOnlyForAFastSmallRobotOrAnExplosionOrSaw()
    {
        Movement m = Robot();
        // A local factory so the four crates get identical fields, including the rub effect the
        // slow crate needs.
        BreakableBlock1 Crate() { return Make<BreakableBlock1>("Crate", c => { c.collisionBreakPS = Obj("Debris"); c.collisionRubPS = Obj("Rub"); c.crateBreakAudio = Cracks(); }); }
        BreakableBlock1 slow = Crate(), big = Crate(), pushed = Crate(), sawn = Crate();
        Hit(slow, m.gameObject, new Vector3(3, 0, 0));
        // A stay contact at (1, 2, 0) places the rub effect at that contact point while the slow
        // crate survives.
        slow.gameObject.SendMessage("OnCollisionStay", new Collision(m.gameObject, new Vector3(3, 0, 0), new Vector3(1, 2, 0)));
        m.transform.localScale = new Vector3(2, 2, 2);
        // Twice the size at speed 5 still leaves the crate whole, so only a normal-size robot
        // breaks it by speed.
        Hit(big, m.gameObject, new Vector3(5, 0, 0));
        Hit(pushed, At("ExplosionPush", Vector3.zero));
        Hit(sawn, At("circularSawMove", Vector3.zero));
        Run(0.2f, 0.1f);
        Assert.True(slow && big);
        Assert.False(pushed || sawn);
        Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("Rub(Clone)").transform.position);
        // Two crack sounds, one for each crate that broke.
        Assert.Equal(2, Count("Sound crack"));
    }

    [Fact]
    public void OtherBreakablesMinesCratesAndTheGiantCake()
    {
        Movement m = Robot();
        // A separate plain object named "robot" whose rigidbody velocity the block reads, since
        // these messages carry no relative velocity.
        GameObject robot = At("robot", Vector3.zero, typeof(Rigidbody));
        var block = Make<BreakableBlock2>("Block");
        robot.rigidbody.velocity = new Vector3(-3, 0, 0);
        block.gameObject.SendMessage("OnCollisionStay", new Collision(robot));
        Engine.Frame(0.1f);
        Assert.True(block);
        // Speed 3 in x breaks the block where −3 did not, so the sign of the push matters.
        robot.rigidbody.velocity = new Vector3(3, 0, 0);
        block.gameObject.SendMessage("OnCollisionStay", new Collision(robot));
        Engine.Frame(0.1f);
        Assert.False(block);

        var mined = Make<BreakableBlock3Mine>("MineCrate", c => { c.collisionBreakPS = Obj("Debris"); c.mineExplosion2 = Obj("Blast"); c.crateBreakAudio = Cracks(); });
        Hit(mined, m.gameObject, new Vector3(4, 0, 0));
        var exploding = Make<CrateExplode>("Crate", c => { c.collisionBreakPS = Obj("Debris"); c.crateBreakAudio = Clip("boom"); });
        var sawn = Make<CrateExplode>("Crate", c => { c.collisionBreakPS = Obj("Debris"); c.crateBreakAudio = Clip("boom"); });
        Hit(exploding, At("ExplosionPush", Vector3.zero));
        Hit(sawn, At("circularSawStatic", Vector3.zero));
        // After one 0.05 s frame only the sawn crate is gone; the pushed crate and the mined crate
        // survive it.
        Engine.Frame(0.05f);
        Assert.False(sawn);
        Assert.True(exploding && mined);
        Assert.True(GameObject.Find("Blast(Clone)"));
        Assert.Equal(1, Count("Sound crack 0.25"));
        Assert.Equal(1, Count("Sound boom 0.5"));
        Run(0.1f);
        // Two frames later the pushed and mined crates are gone as well.
        Assert.False(exploding || mined);

        GameObject cake = Animated("Cake", "CakeSquashAnim"), giant = new GameObject("Giant"), eater = new GameObject("Eater");
        GameObject enemy = At("Enemy", Vector3.zero, typeof(Renderer));
        Material splat = new Material();
        var squash = Make<GiantCrateSquash>("Squash", s =>
        {
            s.cakeSquash = cake; s.giantCrate = giant; s.creamEating = eater; s.enemyRig = enemy; s.enemySplatMat = splat;
            s.crateBreakPS = Obj("Crumbs"); s.creamExplosion = Obj("Cream"); s.cakeSquashSFX = Clip("squash"); s.splatExplodeSFX = Clip("splat");
        });
        // The first trigger only starts the cake's squash animation.
        squash.gameObject.SendMessage("OnTriggerEnter", m.collider);
        Assert.True(cake.animation.isPlaying);
        Engine.Frame(0.1f);
        squash.gameObject.SendMessage("OnTriggerEnter", m.collider);
        Run(0.3f, 0.1f);
        Assert.False(eater);
        // The cream appears at (0, 20, 0) and the eater goes, while the giant crate still stands.
        Assert.Equal(new Vector3(0, 20, 0), GameObject.Find("Cream(Clone)").transform.position);
        Assert.True(giant);
        Run(0.4f, 0.1f);
        // Within another 0.4 s the giant crate and the squash object are gone and the enemy shows
        // the splat material.
        Assert.False(giant || squash);
        Assert.Same(splat, enemy.renderer.material);
        Assert.Equal(1, Count("Sound splat 0.75"));
    }

    [Fact]
    public void DoorMovesOnlyWhileItsHitsEqualItsSwitches()
    {
        var up = Make<DoorOpen>("Door", d => { d.numOfSwitches = 2; d.doorOpenAudio = Clip("door"); }, typeof(Renderer));
        var side = Make<DoorOpen>("Door", d => { d.numOfSwitches = 1; d.doorDirY = false; d.doorDirZ = true; d.doorDistance = 1; d.doorOpenAudio = Clip("door"); }, typeof(Renderer));
        // The first activation gives this door one hit against two switches, so it stays put while
        // the one-switch side door moves its full distance of 1.
        up.gameObject.SendMessage("DoorsActivated");
        side.gameObject.SendMessage("DoorsActivated");
        Run(1.5f, 0.1f);
        Assert.Equal(0, up.transform.position.y);
        Assert.Equal(1, side.transform.position.x);
        up.gameObject.SendMessage("DoorsActivated");
        // The second activation brings hits to two, equal to the switches, and the door rises 0.5
        // in 0.5 s; the third takes hits to three and it stops there.
        Run(0.5f, 0.1f);
        up.gameObject.SendMessage("DoorsActivated");
        Run(0.5f, 0.1f);
        Assert.Equal(0.5f, up.transform.position.y, 2);
        // Four sounds, one for each DoorsActivated call: three on the upper door and one on the
        // side door.
        Assert.Equal(4, Count("Sound door"));
    }

    [Fact]
    public void PowerSwitchSwingsTheDoorsOnceAndLetsOffSteam()
    {
        Movement m = Robot();
        GameObject[] doors = { new GameObject("DoorA"), new GameObject("DoorB") };
        GameObject steam = Obj("Steam", typeof(ParticleSystem));
        var power = Make<PowerSwitch>("Switch", p =>
        {
            p.doorObject = doors; p.bigDoorsOpen = Clip("doors"); p.buttonPressAnim = Animated("Press", "press");
            p.steamOne = steam.GetComponent<ParticleSystem>();
        }, typeof(Renderer), typeof(BoxCollider));
        Hit(power, m.gameObject);
        // The collider turns off at once, so the switch cannot be pressed twice.
        Assert.False(power.collider.enabled);
        Run(5, 0.1f);
        // After 5 s the first door has swung about 50 degrees and the steam is still off.
        Assert.InRange(doors[0].transform.localEulerAngles.z, 49, 51);
        Assert.False(steam.active);
        Run(5, 0.1f);
        // After 10 s the second door reaches 90 degrees, the steam is on and the switch is dark
        // and idle.
        Assert.InRange(doors[1].transform.localEulerAngles.z, 90, 91);
        Assert.True(steam.active);
        Assert.Equal(Color.black, power.renderer.material.color);
        Assert.False(power.doorMove);
    }

    [Fact]
    public void GravityButtonsFlipGravityAndTheCratesBothWays()
    {
        GameObject crate = At("Crate", Vector3.zero, typeof(Rigidbody), typeof(Renderer));
        crate.tag = "Crate";
        GameObject icon = At("Icon", Vector3.zero, typeof(Renderer));
        Texture on = new Texture(), off = new Texture(), crateOn = new Texture(), crateOff = new Texture();
        Make<GravityManager>("Gravity", g =>
        {
            g.gravityOnAtSpawn = false; g.gravIcons = new[] { icon }; g.gravCrates = new[] { crate };
            g.gravTextureOn = on; g.gravTextureOff = off; g.gravCrateTextureOn = crateOn; g.gravCrateTextureOff = crateOff;
        });
        // The base constructor sets gravityOn true, so this shows the manager turning gravity off
        // when it wakes.
        Assert.False(crate.rigidbody.useGravity);
        Assert.Same(off, icon.renderer.material.mainTexture);
        GravityButton Button()
        {
            return Make<GravityButton>("GravButton", b =>
            {
                b.gravIcons = new[] { icon }; b.gravCrates = new[] { crate }; b.buttonPressAnim = Animated("Press", "press");
                b.gravTextureOn = on; b.gravTextureOff = off; b.gravCrateTextureOn = crateOn; b.gravCrateTextureOff = crateOff;
                b.gravOnAudio = Clip("gravOn"); b.gravOffAudio = Clip("gravOff");
            }, typeof(Renderer), typeof(BoxCollider));
        }
        GravityButton first = Button(), second = Button();
        // Any collider presses the button, here the crate itself.
        Hit(first, crate);
        Assert.True(GravityManager.gravityOn && crate.rigidbody.useGravity);
        Assert.Same(on, icon.renderer.material.mainTexture);
        Assert.Same(crateOn, crate.renderer.material.mainTexture);
        // The exit comes between the two presses, as an object leaving the first button would.
        first.gameObject.SendMessage("OnCollisionExit");
        Hit(second, crate);
        Assert.False(GravityManager.gravityOn || crate.rigidbody.useGravity);
        Assert.Same(crateOff, crate.renderer.material.mainTexture);
        Engine.Frame(0.1f);
        // The first button is gone a frame after the second was pressed.
        Assert.False(first);
        Assert.Equal(1, Count("Sound gravOn"));
        Assert.Equal(1, Count("Sound gravOff"));
    }

    [Fact]
    public void LavaButtonSlowsTheLavaWaypointsAndWaypointsNeedPoints()
    {
        Movement m = Robot();
        GameObject lavaObject = Obj("Lava");
        var path = Make<waypoints>(lavaObject, w => { w.Points = new[] { At("P1", new Vector3(4, 0, 0)).transform }; w.duration = 2; });
        var button = Make<LavaButton>("LavaButton");
        // lavaObj is set after the button wakes.
        button.lavaObj = lavaObject.transform;
        Run(1, 0.1f);
        // One second along its two-second path toward (4, 0, 0), the lava is at x = 1.8.
        Assert.Equal(1.8f, lavaObject.transform.position.x, 3);
        button.gameObject.SendMessage("OnCollisionStay", new Collision(m.gameObject));
        // While the robot stands on the button, the path's duration is raised to 1000, which slows
        // the lava; leaving sets it to 35.
        Assert.Equal(1000, path.duration);
        button.gameObject.SendMessage("OnCollisionExit", new Collision(m.gameObject));
        Assert.Equal(35, path.duration);

        var empty = Make<waypoints>("Still", w => w.Points = new Transform[0]);
        Run(0.2f, 0.1f);
        // Two frames log the message only once, because the empty path also disables itself and
        // stays at the origin.
        Assert.Equal(1, Count("No waypoints found"));
        Assert.False(empty.enabled);
        Assert.Equal(Vector3.zero, empty.transform.position);
    }

    [Fact]
    public void TeleporterMovesTheRobotAndCratesToItsTarget()
    {
        Movement m = Robot();
        GameObject target = At("Target", new Vector3(10, 5, 0)), crate = At("Box", Vector3.zero);
        crate.tag = "Crate";
        var pad = Make<teleporterPlatformScript>("Teleporter", t =>
        {
            t.teleportObject = Animated("RoboAnim", "RoboTransform1"); t.targetTeleportPlatform = target;
            t.teleportRoboAudio = Clip("teleport"); t.crateOffset = new Vector3(0, 1, 0);
        }, typeof(Renderer), typeof(AudioSource));
        Hit(pad, m.gameObject);
        Hit(pad, crate);
        Assert.Equal(new Vector3(10, 5, 0), m.transform.position);
        // The crate lands at the target plus crateOffset: (10, 5, 0) + (0, 1, 0) = (10, 6, 0).
        Assert.Equal(new Vector3(10, 6, 0), crate.transform.position);
        Assert.True(pad.teleportObject.animation.isPlaying);
        // One teleport sound each for the robot and the crate.
        Assert.Equal(2, Count("Sound teleport 0.35"));
    }

    [Fact]
    public void ScenePadsCycleTheirTurnsAndKeepThePairInStep()
    {
        Movement m = Robot();
        GameObject world = Animated("World", "WorldRotateLeft90", "WorldRotateLeft180", "WorldRotateLeft270", "WorldRotateLeft360",
            "WorldRotateRight360");
        GameObject leftPad = Obj("Left"), rightPad = Obj("Right");
        // The pads are added by hand, not through Make, because each must hold the other before
        // either wakes.
        var left = leftPad.AddComponent<buttonSceneRotatorLeft>();
        var right = rightPad.AddComponent<buttonSceneRotatorRight>();
        left.scriptRotateRight = right;
        right.scriptRotateLeft = left;
        left.worldRotator = right.worldRotator = world.transform;
        left.robot = right.robot = m.gameObject;
        left.rotSound = right.rotSound = Clip("rotate");
        leftPad.SetActive(true);
        rightPad.SetActive(true);
        // Five left presses step through 90, 180, 270 and 360 and back to 90, each enabling the
        // matching clip, with an exit after every press.
        foreach (int turn in new[] { 90, 180, 270, 360, 90 })
        {
            Hit(left, m.gameObject);
            Assert.True(world.animation["WorldRotateLeft" + turn].enabled);
            leftPad.SendMessage("OnCollisionExit", new Collision(m.gameObject));
        }
        // The left pad now waits on 180 and the right pad on 360, so the two track the same total
        // turn.
        Assert.True(left.left180 && !left.left90 && right.right360 && !right.right90);
        Hit(right, m.gameObject);
        Assert.True(world.animation["WorldRotateRight360"].enabled);
        rightPad.SendMessage("OnCollisionExit", new Collision(m.gameObject));
        // One right turn of 360 puts both pads back at 90.
        Assert.True(right.right90 && left.left90 && !left.left180);
        // Six sounds: five left presses and one right.
        Assert.Equal(6, Count("Sound rotate"));
    }
}
