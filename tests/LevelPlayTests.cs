using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Playing a level: arrival and intro, steer and tilt driving, the timer, cameras, pause and AI traffic.</summary>
public class LevelPlayTests
{
    const string Level = "scene dub_lvl1\npress LvlStart\n";
    readonly Game game = new Game();

    static BusMovement Bus => GameObject.FindGameObjectWithTag("Player").GetComponent<BusMovement>();
    static bool Shown(string name) => GameObject.Find(name) != null;

    [Fact]
    public void ArrivalPutsTheSavedBusAtSpawnAndTheIntroShowsTheLevel()
    {
        // Puts the saved bus choice in place before the run, so the arrival code must read
        // selectedbus and place BUS3_N rather than the first bus.
        game.Saved(("selectedbus", "BUS3_N"));
        string output = game.Run("scene dub_lvl1\nshow");

        Transform spawn = GameObject.Find("SpawnPoint").transform, bus = GameObject.Find("BUS3_N").transform;
        Assert.Equal(spawn.position, bus.position);
        Assert.Equal(spawn.eulerAngles.y, bus.eulerAngles.y, 3);
        Assert.Contains("LvlNo: \"Level  :   1\"", output);
        Assert.Contains("LvlCmptdTime: \"Level Time : 0:3:00\"", output);
        Assert.Contains("LvlDescription: \"Gain 5000 Coins", output);
        Assert.DoesNotContain("gui texture steering", output);
        Assert.False(Shown("controls") || Shown("Slider") || Shown("PauseBtn"));
        Assert.Equal(0, BusMovement.camViewValue);

        game.More("press LvlStart");
        Assert.False(Shown("intro"));
        Assert.True(Shown("controls") && Shown("Slider") && Shown("PauseBtn"));
        Assert.Equal(1, BusMovement.camViewValue);
        Assert.True(gamestatics.levelStartTime > 0);

        game.Saved(("selectedbus", ""));
        game.Run("scene dub_lvl1");
        Assert.True(Shown("BUS1_N"));
    }

    [Theory]
    [InlineData("", 2, "0:1:12")]
    [InlineData("press ModeRight\npress Mediummode\n", 4, "0:1:16")]
    [InlineData("press ModeRight\npress ModeRight\npress Hardmode\n", 13, "0:4:43")]
    public void IntroReadsTheLevelTimeAsMinutesAndSeconds(string mode, int level, string time)
    {
        game.Saved(("bus1UnlockedLevelMode0", 20));
        string output = game.Run("press Play\npress Select\n" + mode + "press Level" + level + "\nshow");
        Assert.Contains($"LvlNo: \"Level  :   {level}\"", output);
        Assert.Contains($"LvlCmptdTime: \"Level Time : {time}\"", output);
    }

    [Fact]
    public void SteerModeDrivesByThePedalsTheWheelAndTheGear()
    {
        game.Run(Level + "touch 1180 140 Began\ntouch 1180 140 Stationary");
        BusMovement bus = Bus;
        // Steer mode is the default, because the first run saves controlmode 1.
        Assert.Equal(ControlMode.steer, BusMovement.mode);
        // Holding a touch at that spot drives both rear wheels with 1500 torque and no brake, and
        // the forward engine clip plays.
        Assert.Equal(1500, bus.wheelRR.motorTorque);
        Assert.Equal(1500, bus.wheelRL.motorTorque);
        Assert.Equal(0, bus.wheelRR.brakeTorque);
        AudioSource engine = bus.GetComponent<AudioSource>();
        Assert.True(engine.isPlaying && engine.clip == bus.busEngineSound);

        // Each Run starts the program afresh, so every block here begins a new level with no input
        // left over from the last one.
        game.Run(Level + "hold UpArrow 3\nframes 2");
        Assert.Equal(0, Bus.wheelRR.motorTorque);
        Assert.Equal(30, Bus.wheelRL.brakeTorque);
        Assert.False(Bus.GetComponent<AudioSource>().isPlaying);

        game.Run(Level + "hold DownArrow 3");
        // Holding DownArrow lights both back lights, and so does a held touch at 1030,140. Three
        // frames with no input leave them off.
        Assert.True(Bus.backLightObjectLeft.activeSelf && Bus.backLightObjectRight.activeSelf);
        game.Run(Level + "touch 1030 140 Began\ntouch 1030 140 Stationary\ntouch 1030 140 Stationary");
        Assert.True(Bus.backLightObjectLeft.activeSelf);
        game.Run(Level + "frames 3");
        Assert.False(Bus.backLightObjectLeft.activeSelf);

        // Swiping down from y 250 to y 150 at x 850 puts the bus in reverse. Forward input then
        // gives −1500 torque and the reverse engine clip.
        game.Run(Level + "touch 850 250 Began\ntouch 850 150 Moved\ntouch 850 150 Ended\nhold UpArrow 2");
        Assert.True(changetexture.swipegear);
        Assert.Equal(-1500, Bus.wheelRR.motorTorque);
        engine = Bus.GetComponent<AudioSource>();
        Assert.True(engine.isPlaying && engine.clip == Bus.busrevEngineSound);
        // The wheel is set to spin backward (rpm −100) while in reverse, so DownArrow must apply
        // the full maxBrakeTorque.
        Bus.wheelRL.rpm = -100;
        game.More("hold DownArrow 2");
        Assert.Equal(Bus.maxBrakeTorque, Bus.wheelRR.brakeTorque);
        // A second swipe, upward from y 100 to y 200, takes the gear back to forward, so the
        // torque returns to +1500.
        game.Run(Level + "touch 850 250 Began\ntouch 850 150 Moved\ntouch 850 150 Ended\ntouch 850 100 Began\ntouch 850 200 Moved\nhold UpArrow 2");
        Assert.False(changetexture.swipegear);
        Assert.Equal(1500, Bus.wheelRR.motorTorque);
    }

    [Fact]
    public void WheelTurnsTheFrontWheelsAndIsClampedAtOneTurn()
    {
        // Every touch point lies 141 px from (198,199). Going from the top point to the left one
        // is a 90° turn, which gives a steer angle of −2.5.
        game.Run(Level + "touch 198 340 Began\ntouch 57 199 Moved\ntouch 57 199 Stationary");
        Assert.Equal(90, steerworking.wheelAngle, 0);
        Assert.Equal(-2.5f, Bus.wheelFL.steerAngle, 1);
        Assert.Equal(-2.5f, Bus.wheelFR.steerAngle, 1);

        // Top, left, bottom, right, top, left adds up to 450°. At 2.5 per 90° that would be −12.5,
        // but the steer angle stops at −10.
        game.Run(Level + "touch 198 340 Began\ntouch 57 199 Moved\ntouch 198 58 Moved\ntouch 339 199 Moved\ntouch 198 340 Moved\ntouch 57 199 Moved\ntouch 57 199 Stationary");
        Assert.Equal(450, steerworking.wheelAngle, 0);
        Assert.Equal(-10, Bus.wheelFL.steerAngle, 1);

        // Top to right turns the other way (−90°), so the steer angle is +2.5.
        game.Run(Level + "touch 198 340 Began\ntouch 339 199 Moved\ntouch 339 199 Stationary");
        Assert.Equal(2.5f, Bus.wheelFL.steerAngle, 1);
        // With no touch for two frames, the wheel angle returns to 0.
        game.More("frames 2");
        Assert.Equal(0, steerworking.wheelAngle);
    }

    [Fact]
    public void TiltModeSteersByTheAccelerometer()
    {
        game.Saved(("controlmode", 2));

        // A tilt of 0.5 gives a steer angle of 5. A tilt of −3 would give −30 but stops at −10.
        game.Run(Level + "tilt 0.5\nframes 2");
        Assert.Equal(ControlMode.tilt, BusMovement.mode);
        Assert.Equal(5, Bus.wheelFL.steerAngle, 3);

        game.Run(Level + "tilt -3\nframes 2");
        Assert.Equal(-10, Bus.wheelFR.steerAngle, 3);
    }

    [Fact]
    public void TimerCountsAndTimeUpShowsTheFailPanel()
    {
        // 150 frames at the stub's 0.02 s step come to 3 s of level time.
        string output = game.Run(Level + "frames 150\nshow");
        Assert.Contains("TimerText: \"Time : 0 : 00 : 03\"", output);

        // 1205 frames, or 24.1 s, on medium level 1 run out its timer. The fail panel must then
        // show TimeUp rather than BusCrashed and hide the driving controls.
        output = game.Run("press Play\npress Select\npress ModeRight\npress Mediummode\npress Level1\npress LvlStart\nframes 1205\nshow");
        Assert.True(Game.Find<Text>("TimeUp").enabled);
        Assert.False(Game.Find<Text>("BusCrashed").enabled);
        Assert.Contains("LvlFail: animator Open", output);
        Assert.Contains("lvlfailsound: playing lvlfailsound", output);
        Assert.False(Shown("PauseBtn") || Shown("controls"));
        Assert.Equal(1, PlayerPrefs.GetInt("LvlFail"));
    }

    [Fact]
    public void CameraViewsFollowTheBridgesAndTheOtherCamerasMove()
    {
        // While the bus body stays in a bridge trigger, the follow camera's height is 14. It is 16
        // in the London bridge trigger and back to 19 after leaving.
        game.Run(Level + "trigger bridgetrigger stay bus_boby 2");
        var cam = Camera.main.GetComponent<flightcamera>();
        Assert.Equal(14, cam.height);
        game.More("trigger bridgetrigger exit bus_boby\ntrigger lonbridgetrigger stay bus_boby 2");
        Assert.Equal(16, cam.height);
        game.More("trigger lonbridgetrigger exit bus_boby 2");
        Assert.Equal(19, cam.height);

        Transform follow = GameObject.Find("CubeCamera").transform;
        Assert.Equal(Bus.transform.position.x - 10, follow.position.x, 3);
        Transform map = GameObject.Find("MapCamera").transform;
        game.More("touch 100 100 Began\ntouch 200 100 Moved");
        // A 100 px drag moves the map camera by −100·2·5/720 ≈ −1.39 units at its starting size of
        // 5. Doubling the pinch distance from 200 to 400 px then halves that size to 2.5.
        Assert.Equal(-100 * 5 / 720f * 2, map.position.x, 3);
        game.More("touch 500 300 Began 700 300 Began\ntouch 400 300 Moved 800 300 Moved");
        Assert.Equal(2.5f, map.GetComponent<Camera>().orthographicSize, 3);

        Transform view = GameObject.Find("ViewDrag").transform;
        Vector3 toTarget = GameObject.Find("SpawnPoint").transform.position - view.position;
        // This measures how far ViewDrag's forward misses SpawnPoint. After five frames the miss
        // must be smaller, so the view turns toward the spawn point.
        float before = (view.forward * toTarget.magnitude - toTarget).magnitude;
        game.More("frames 5");
        Assert.True((view.forward * toTarget.magnitude - toTarget).magnitude < before);

        Assert.Contains("curretpos(640.00, 500.00, 0.00)", game.More("mouse 640 500 down"));

        // view 1 stays behind the bus (it faces -z from SpawnPoint) as it moves; 3 circles to its front
        Transform bus = Bus.transform, main = Camera.main.transform;
        bus.position += new Vector3(0, 0, -40);
        game.More("mouse 640 500 up\nframes 100");
        Assert.True(main.position.z > bus.position.z && main.forward.z < 0);
        Assert.Equal(bus.position.x, main.position.x, 1);
        // Reaching the level end with both colliders switches to view 3. After 600 frames that
        // view has moved in front of the bus and faces it.
        game.More("trigger levelend stay FrontCollider\ntrigger levelend stay BackCollider 42\nframes 600");
        Assert.Equal(3, BusMovement.camViewValue);
        Assert.True(main.position.z < bus.position.z && main.forward.z > 0);
        Assert.Equal(bus.position.x, main.position.x, 0);
    }

    [Fact]
    public void BusModelsInTheMenuTurnTenDegreesASecond()
    {
        // About one second of menu frames must turn each bus model by 10°.
        game.Run("press Play\nframes 49");
        Assert.Equal(10, GameObject.Find("Bus1").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void PauseStopsTimeAndItsBoxesResumeRestartOrGoHome()
    {
        // While paused, time stops and a drag on the wheel leaves its angle at 0.
        string output = game.Run(Level + "key Escape\ntouch 198 340 Began\ntouch 57 199 Moved\nshow");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, steerworking.wheelAngle);
        Assert.DoesNotContain("gui texture steering", output);
        Assert.True(Game.Find<GUITexture>("resume_exit").enabled);

        game.More("tap 620 430");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.Find<GUITexture>("home_exit").enabled);
        Assert.True(Shown("controls"));

        // Restarting reloads dub_lvl1 within the same run, which brings the load count to three.
        game.Run(Level + "key Escape\ntap 810 430");
        Assert.Equal("dub_lvl1", Application.loadedLevelName);
        Assert.Equal(3, Engine.loads);
        // Going home loads the menu and must also put time back to normal speed.
        game.Run(Level + "key Escape\ntap 430 430");
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseIsRefusedAfterAFailOrACompletion()
    {
        game.Run(Level);
        // The flags are set by hand between More calls, so Escape finds a finished or failed
        // level. Time must keep running and the pause boxes must stay hidden.
        BusMovement.isLevelCompleted = true;
        game.More("key Escape");
        Assert.Equal(1, Time.timeScale);
        BusMovement.isLevelCompleted = false;
        BusMovement.isLevelFail = true;
        game.More("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.Find<GUITexture>("home_exit").enabled);
    }

    [Fact]
    public void AiCarDrivesOnceThePlayerEntersItsTriggerAndStopsWithTheBus()
    {
        // The AI car only starts moving once the player enters its trigger. Ten frames later it is
        // past z 30.
        string output = game.Run(Level + "trigger aitrigger enter BUS1_N\nframes 10");
        Transform ai = GameObject.Find("AICar").transform;
        Assert.Contains("starting ai movement", output);
        Assert.True(ai.position.z > 30);

        // Sending stopMovement to the player must also freeze the AI car, so its z stays the same
        // for five frames.
        GameObject.FindGameObjectWithTag("Player").SendMessage("stopMovement");
        float z = ai.position.z;
        game.More("frames 5");
        Assert.Equal(z, ai.position.z);
    }
}
