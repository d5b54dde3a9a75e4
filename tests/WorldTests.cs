// Ball games, cameras and movers, effects and contact sounds (J20 to J23), then the rules they rest on.
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Positions closer than 0.1 count as equal, for the checks on positions reached by smoothing.
    /// </summary>
    static bool Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.1f; }

    [Fact]
    public void J20_GoalRevealsTheStarsAndTheCameraZoomsOutThenGoes()
    {
        // Both coins are tagged Coin and should already be hidden once GoalScored exists, before
        // any goal is scored.
        GameObject[] coins = { At("Coin", Vector3.zero), At("Coin", Vector3.zero) };
        foreach (GameObject c in coins) c.tag = "Coin";
        GameObject cam = Obj("GoalCam"), target = At("EventTarget", Vector3.zero);
        cam.AddComponent<GoalCamera>().playerCamPos = At("PlayerCam", new Vector3(0, 0, -14));
        // The event target is parented under a holder at (1, 1, 1), so that the goal's unparenting
        // can be checked.
        target.transform.parent = At("Holder", Vector3.one).transform;
        var goal = Make<GoalScored>("Goal", g => { g.cameraMove = cam; g.eventTarget = target; }, typeof(AudioSource));
        goal.audio.clip = Clip("cheer");
        Assert.False(coins[0].active);

        // A Football_PF collider entering scores the goal. It should show both coins and the
        // camera and play cheer. It should also unparent the target, move it to (12, 14, -25) and
        // start the camera at the player camera's (0, 0, -14).
        goal.gameObject.SendMessage("OnTriggerEnter", At("Football_PF", Vector3.zero, typeof(BoxCollider)).collider);
        Assert.True(coins[0].active && coins[1].active && cam.active);
        Assert.Equal(1, Count("Sound cheer"));
        Assert.Null(target.transform.parent);
        Assert.Equal(new Vector3(12, 14, -25), target.transform.position);
        Assert.Equal(new Vector3(0, 0, -14), cam.transform.position);
        // By 2.9 s the camera should be near (8, 14, -25) and the goal gone. 0.3 s later the
        // camera is destroyed too.
        Run(2.9f, 0.1f);
        Assert.True(Near(new Vector3(8, 14, -25), cam.transform.position));
        Assert.False(goal);
        Run(0.3f, 0.1f);
        Assert.False(cam);
    }

    [Fact]
    public void J21_CameraFollowsTheRobotAndFramesANearEventFromTheSide()
    {
        GameObject robot = At("robot", Vector3.zero), evt = At("Event", new Vector3(10, 0, 5));
        var cam = Make<cameraRotate>("Camera", c =>
        {
            // There is one event target at (10, 0, 5) with a trigger distance of 5, and
            // distanceValuesArr holds one slot for it.
            c.target = robot.transform; c.eventTargetsArr = new[] { evt.transform }; c.distanceValuesArr = new float[1]; c.eventDistance = 5;
        });
        // With the robot at the origin, the camera should settle near (0, 0.5, -14) with smoothing
        // on.
        Run(4, 0.1f);
        Assert.True(Near(new Vector3(0, 0.5f, -14), cam.transform.position));
        Assert.True(cam.smooth);
        // At (8, 0, 2) the robot is the square root of 4 + 0 + 9, about 3.6, from the event, which
        // is under 5. The camera should then move beside it to about (9, 0.5, 5) and turn
        // smoothing off.
        robot.transform.position = new Vector3(8, 0, 2);
        Run(6, 0.1f);
        Assert.True(Near(new Vector3(9, 0.5f, 5), cam.transform.position));
        Assert.False(cam.smooth);
    }

    [Fact]
    public void J22_CrumpleMeshNoisesTheVerticesAroundTheirOriginals()
    {
        GameObject g = Obj("Jelly", typeof(MeshFilter));
        Mesh mesh = g.GetComponent<MeshFilter>().mesh;
        var start = new Vector3(0.5f, 0.25f, 0.1f);
        // One vertex is enough to check the noise. It should move on the first frame, stay within
        // 1 of its start over 200 frames, and differ from its first result at the end.
        mesh.vertices = new[] { start };
        Make<CrumpleMesh>(g, c => c.scale = 0.5f);
        Engine.Frame(0.1f);
        Vector3 first = mesh.vertices[0];
        Assert.NotEqual(start, first);
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame(0.1f);
            Assert.True(Vector3.Distance(start, mesh.vertices[0]) < 1);
        }
        Assert.NotEqual(first, mesh.vertices[0]);
    }

    [Fact]
    public void J23_BallBouncesWithASoundOnEveryHit()
    {
        var ball = Make<BallBounce>("Ball", b => b.ballSound = Clip("bounce"));
        // The floor hit and the wall hit should each produce a "Sound bounce 1" entry.
        Hit(ball, At("Floor", Vector3.zero));
        Hit(ball, At("Wall", Vector3.zero));
        Assert.Equal(2, Count("Sound bounce 1"));
    }

    [Fact]
    public void BallsSoundByWhatTheyHitAndTheGolfHoleRevealsItsStars()
    {
        Movement m = Robot();
        GameObject wall = At("Wall", Vector3.zero);
        var football = Make<Football>("Football_PF", f => f.footballAudio = new[] { Clip("kick") });
        // The football should log kick with 1 on the robot and 0.2 on the wall. The golf ball
        // should log tap with 0.2 on the wall and one further sound on the robot, making four
        // sounds in all.
        Hit(football, m.gameObject);
        Hit(football, wall);
        var golf = Make<GolfBall>("GolfBall", g => g.golfballAudio = new[] { Clip("tap"), Clip("putt"), Clip("putt") }, typeof(BoxCollider));
        Hit(golf, wall);
        Hit(golf, m.gameObject);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Count("Sound kick 1"), Count("Sound kick 0.2"), Count("Sound tap 0.2") });
        Assert.Equal(4, Count("Sound "));

        GameObject star = At("Star", Vector3.zero);
        // The hole ignores the robot. Only the golf ball's entry shows the star and plays hole
        // with 1, and the hole is removed a frame later.
        var hole = Make<GolfBallStarsTrigger>("Hole", h => { h.starsOn = new[] { star }; h.golfHoleAudio = Clip("hole"); });
        Assert.False(star.active);
        hole.gameObject.SendMessage("OnTriggerEnter", m.collider);
        Assert.False(star.active);
        hole.gameObject.SendMessage("OnTriggerEnter", golf.collider);
        Engine.Frame(0.1f);
        Assert.True(star.active);
        Assert.False(hole);
        Assert.Equal(1, Count("Sound hole 1"));
    }

    [Fact]
    public void SidePanSplashCameraArrowAndFollowers()
    {
        GameObject target = At("Target", new Vector3(10, 2, 3));
        // One target at (10, 2, 3) drives the side camera, the stars GUI and the lava sound.
        var pan = Make<cameraSidePan>("SideCam", p => p.target = target.transform);
        GameObject splash = new GameObject("SplashCam");
        splash.SetActive(false);
        var starter = Make<ExplodeCameraStarter>("SplashTrigger", e => { e.SplashCam = splash; e.camCutTime = 1; });
        At("PlatformEnd", new Vector3(0, 0, 10));
        var arrow = Make<ArrowLookAt>(At("Arrow", new Vector3(10, 0, 0)));
        var stars = Make<GUIstars>("GUIStars", s => s.target = target.transform);
        var sound = Make<lavaSoundCamMatchX>("LavaSound", l => l.camPosX = target.transform);
        GameObject crate = At("Box", Vector3.zero, typeof(BoxCollider));
        // The splash camera ignores a rock and is switched on by a Crate-tagged collider.
        starter.gameObject.SendMessage("OnTriggerEnter", At("Rock", Vector3.zero, typeof(BoxCollider)).collider);
        Assert.False(splash.active);
        crate.tag = "Crate";
        starter.gameObject.SendMessage("OnTriggerEnter", crate.collider);
        Assert.True(splash.active);
        Engine.Frame(0.1f);
        // After one frame the side camera should be at x 0.5 and the lava sound at the target's x
        // of 10.
        Assert.Equal(0.5f, pan.transform.position.x, 3);
        Assert.Equal(10, sound.transform.position.x);
        // The arrow at (10, 0, 0) faces PlatformEnd at (0, 0, 10). The direction (-10, 0, 10),
        // scaled to length 1, is about (-0.71, 0, 0.71).
        Assert.True(Near(new Vector3(-0.71f, 0, 0.71f), arrow.transform.TransformDirection(Vector3.forward)));
        // By 3 s the pan should be past x 7 and the GUI stars near (10, 2, 3.74). The splash
        // camera, with camCutTime 1, should be off again and its starter gone.
        Run(3, 0.1f);
        Assert.True(pan.transform.position.x > 7);
        Assert.True(Near(new Vector3(10, 2, 3.74f), stars.transform.position));
        Assert.False(splash.active);
        Assert.False(starter);
    }

    [Fact]
    public void ArrowWithoutAPlatformEndLetsTheLaterFramesRun()
    {
        // With no PlatformEnd object the first frame throws NullReferenceException, yet later
        // frames should still move the side camera past x 1.
        Make<ArrowLookAt>("Arrow");
        var pan = Make<cameraSidePan>("SideCam", p => p.target = At("Target", new Vector3(10, 0, 0)).transform);
        Assert.Throws<System.NullReferenceException>(() => Engine.Frame(0.1f));
        Run(1, 0.1f);
        Assert.True(pan.transform.position.x > 1);
    }

    [Fact]
    public void MoversFollowTheirPathsTheBallIsDraggedAndTheSpawnerBringsTheRobot()
    {
        GameObject flyer = Obj("Flyer");
        flyer.transform.position = new Vector3(0, 0, 3);
        // The flyer at z 3 heads for a waypoint at (4, 4, 9). After 0.5 s it should be near (1.6,
        // 1.6, 3), so only x and y change. The mover with no waypoints should log "No waypoints
        // found" and disable itself.
        var enemyPath = Make<waypointsEnemies>(flyer, w => w.waypoints = new[] { At("W1", new Vector3(4, 4, 9)).transform });
        var idle = Make<waypointsEnemies>("Idle", w => w.waypoints = new Transform[0]);
        // The platform moving between x 0 and x 10 should be at x 2.5 after 0.5 s.
        var mover = Make<MoveBetweenPoints>("Platform", p => { p.pointOne = At("A", Vector3.zero).transform; p.pointTwo = At("B", new Vector3(10, 0, 0)).transform; });
        GameObject player = At("Player", new Vector3(2, 0, 0), typeof(Rigidbody));
        player.rigidbody.useGravity = false;
        GameObject ball = Obj("Ball", typeof(Rigidbody), typeof(HingeJoint));
        ball.rigidbody.useGravity = false;
        // While 2 units from the player, the ball is pulled toward it at an x speed above 1, with
        // no hinge link. Once the player is 0.2 away, the hinge should connect to the player's
        // rigidbody within 3 s.
        Make<BallDragScript>(ball, b => { b.playerTarget = player.transform; b.playerTargetRB = player.rigidbody; });
        GameObject robot = Obj("robot");
        // The spawner at (0, 5, 0) should place a robot clone at its own position.
        Make<robotSpawner>(At("Spawner", new Vector3(0, 5, 0)), s => s.robot = robot);

        Engine.Frame(0.1f);
        Assert.True(ball.rigidbody.velocity.x > 1);
        Assert.Null(ball.hingeJoint.connectedBody);
        Run(0.4f, 0.1f);
        Assert.True(Near(new Vector3(1.6f, 1.6f, 3), enemyPath.transform.position));
        Assert.Equal(1, Count("No waypoints found"));
        Assert.False(idle.enabled);
        Assert.Equal(2.5f, mover.transform.position.x, 3);
        player.transform.position = ball.transform.position + new Vector3(0.2f, 0, 0);
        Run(3, 0.1f);
        Assert.Same(player.rigidbody, ball.hingeJoint.connectedBody);
        Assert.Equal(new Vector3(0, 5, 0), GameObject.Find("robot(Clone)").transform.position);
    }

    [Fact]
    public void EffectsWaveAndPulseDrawTheLineColourTheFuelPadAndRemoveThemselves()
    {
        GameObject sheet = Obj("Sheet", typeof(MeshFilter));
        // A single vertex at the origin carries the wave. After 0.25 s its y should be 10 times
        // sin(0.25), about 2.47.
        sheet.GetComponent<MeshFilter>().mesh.vertices = new[] { Vector3.zero };
        Make<SinusCurveModifier>(sheet);
        var pulse = Make<vertexLightPulse>("Lamp", null, typeof(Light));
        Material lineMaterial = new Material();
        var outline = Make<line>("Outline", l => l.aMaterial = lineMaterial);
        var full = Make<FuelPlatformColor>("Pad", f => f.tm = new GameObject("Text").AddComponent<TextMesh>(), typeof(Renderer));
        var half = Make<FuelPlatformColor>("Pad", f => f.tm = new GameObject("Text").AddComponent<TextMesh>(), typeof(Renderer));
        GameObject star = At("SwooshStar", Vector3.zero);
        GameObject swoosh = Make<LevelSwooshStart>("Swoosh", s => s.starScale = star).gameObject;
        GameObject blocker = Make<interfaceBlocker>("Blocker", b => b.DelaySeconds = 0.5f).gameObject;
        GameObject hidden = Make<rendererFalse>("Hidden", null, typeof(Renderer)).gameObject;
        // rendererFalse should hide its renderer, and targetFrameRate should set 60, as soon as
        // each is made.
        Make<targetFrameRate>("Rate");
        Assert.False(hidden.renderer.enabled);
        Assert.Equal(60, Application.targetFrameRate);

        Run(0.25f);
        Assert.Equal(10 * Mathf.Sin(0.25f), sheet.GetComponent<MeshFilter>().mesh.vertices[0].y, 3);
        // After 0.25 s the light should be at 1.8, the line should use the given material, and an
        // untouched fuel pad should be blue.
        Assert.Equal(1.8f, pulse.light.intensity, 3);
        Assert.Same(lineMaterial, outline.GetComponent<LineRenderer>().material);
        Assert.Equal(Color.blue, full.renderer.material.color);
        // Fuel is set to 70 and each pad is hit twice by robot objects. After 0.5 s one pad should
        // read "No Fuel remaining" in black and the other "Remaining Fuel = 10.00" in yellow, with
        // fuel at 100.
        Movement.shipFuelCurrent = 70;
        Hit(full, At("robot", Vector3.zero));
        Hit(half, At("robot", Vector3.zero));
        Hit(half, At("robot", Vector3.zero));
        Hit(full, At("robot", Vector3.zero));
        // Shrinking the star to 0.05 lets the swoosh remove itself. The blocker, with DelaySeconds
        // 0.5, should be gone by then as well.
        star.transform.localScale = new Vector3(0.05f, 0.05f, 1);
        Run(0.5f);
        Assert.Equal("No Fuel remaining", full.tm.text);
        Assert.Equal(Color.black, full.renderer.material.color);
        Assert.Equal("Remaining Fuel = 10.00", half.tm.text);
        Assert.Equal(new Color(1, 1, 0), half.renderer.material.color);
        Assert.Equal(100, Movement.shipFuelCurrent);
        Assert.False(swoosh);
        Assert.False(blocker);
    }

    [Fact]
    public void ContactSoundsPlayForWhatTheirScriptsListen()
    {
        // The cloth should play swish on a trigger entry, even with a null collider.
        Make<ClothSheet>("Cloth", c => c.clothSwoosh = Clip("swish")).gameObject.SendMessage("OnTriggerEnter", null);
        var glass = Make<NightLightGlassSounds>("Glass", g => g.glassSounds = new[] { Clip("clink") });
        Hit(glass, At("Wall", Vector3.zero));
        GameObject lamp = At("Lamp", Vector3.zero, typeof(Rigidbody));
        lamp.rigidbody.useGravity = false;
        // A wall hit should turn the lamp's gravity on and remove the NightLightGravity component.
        var fall = Make<NightLightGravity>(lamp);
        Hit(fall, At("Wall", Vector3.zero));
        Assert.True(lamp.rigidbody.useGravity);
        GameObject plain = At("Ball", Vector3.zero, typeof(BoxCollider)), noBump = At("Ball", Vector3.zero, typeof(BoxCollider));
        noBump.tag = "NoBump";
        // The chime trigger sees one plain ball and a NoBump-tagged ball twice, and should chime
        // once in all.
        var trigger = Make<PlaySoundOnTrigger>("Chime", null, typeof(AudioSource));
        trigger.audio.clip = Clip("chime");
        trigger.gameObject.SendMessage("OnTriggerEnter", plain.collider);
        trigger.gameObject.SendMessage("OnTriggerEnter", noBump.collider);
        trigger.gameObject.SendMessage("OnTriggerEnter", noBump.collider);
        // The box fall sound depends on the Crate tag: the same collider is ignored while untagged
        // and plays thud once after it is tagged.
        var boxFall = Make<hugeBoxFallAudioStart>("BoxFall", b => b.boxFallSFX = Clip("thud"));
        boxFall.gameObject.SendMessage("OnTriggerEnter", plain.collider);
        plain.tag = "Crate";
        boxFall.gameObject.SendMessage("OnTriggerEnter", plain.collider);
        Engine.Frame(0.1f);
        Assert.False(fall);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Count("Sound swish 1"), Count("Sound clink 1"), Count("Sound chime"), Count("Sound thud") });
    }
}
