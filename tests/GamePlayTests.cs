/*
 * Exercises the gameplay scene through its public handler and scene objects. Each test starts a
 * level, drives the car into triggers, collisions or touches, waits simulated time and then checks
 * UI, saved preferences, physics flags and log output. The waits inside a test are cumulative, so
 * each timing assertion depends on every earlier wait in the same test. Player preferences such as
 * coins and unlocked levels are read back to confirm what the scene saved.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play
{
    /// <summary>
    /// True only when all seven controls, Control0 through Control6, are active and Control0's
    /// image component is enabled. A hidden control or a disabled image both make it false.
    /// </summary>
    static bool ControlsShown => Enumerable.Range(0, 7).All(i => Active("Control" + i)) && Get<Image>("Control0").enabled;

    [Fact]
    public void J9_LevelStartsWithOneCarAtItsSpawnLoadingFramesAndTheObjective()
    {
        // The level index is set before loading so that the scene starts on level 3. Only Level3
        // of the 25 level roots should then be active.
        MyGameConstants.currentLevel = 3;
        Load("GamePlay");
        Assert.Single(Game.availableCars, c => c.activeSelf);
        // Coins start at 500 here; later tests treat 500 as the starting balance for rewards and
        // repair costs.
        Assert.Equal(500, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 25).Where(i => Active("Level" + i)));
        Assert.Equal(new Vector3(30, 0, 5), Car.transform.position);
        // The 3 is the precision in decimal places for comparing the spawn yaw of 30 degrees.
        Assert.Equal(30, Car.transform.eulerAngles.y, 3);
        Assert.True(Active("Loading0"));
        // Loading frames advance over time: Loading0 is shown at 0 s, Loading1 by 0.5 s, Loading8
        // by 4.3 s, and the objective appears by about 5.1 s.
        Wait(0.5f);
        Assert.False(Active("Loading0"));
        Assert.True(Active("Loading1"));
        Wait(3.8f);
        Assert.True(Active("Loading8"));
        Assert.False(Active("ObjectiveDialogue"));

        Wait(0.8f);
        Assert.False(Active("Loading8"));
        Assert.True(Active("ObjectiveDialogue"));
        Assert.Equal("Collect all the check points and reach the parking destination with safety", Get<Text>("ObjectiveText").text);
        // While the objective is shown, time scale is near zero rather than exactly zero; pressing
        // OK restores it to 1 and starts the timer.
        Assert.Equal(0.00001f, Time.timeScale);
        Game.okButtonClicked();
        Assert.False(Active("ObjectiveDialogue"));
        Assert.True(ControlsShown && Game.startTimer);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J10_CheckpointsMoveThePropsAndThenShowTheParkingSpot()
    {
        StartLevel(1);
        // A non-car object entering the checkpoint must not count, so the counter stays at 0.
        Enter("Checkpoint0", Find("Wall"));
        Wait(0.5f);
        Assert.Equal(0, Get<checkPoints>("CheckpointCourse").currentCheckpoints);

        // When the car takes a checkpoint, both props queue their drop animation. A quarter second
        // later they are moved ahead, one to Checkpoint1 and one to Checkpoint2.
        Enter("Checkpoint0", Car);
        Assert.Contains("down anim", Get<Animation>("CheckpointProp").queued);
        Assert.Contains("down anim", Get<Animation>("NextCheckpointProp").queued);
        Wait(0.25f);
        Assert.Equal(Find("Checkpoint1").transform.position, Find("CheckpointProp").transform.position);
        Assert.Equal(30, Find("CheckpointProp").transform.eulerAngles.y, 3);
        Assert.Equal(Find("Checkpoint2").transform.position, Find("NextCheckpointProp").transform.position);
        Wait(0.25f);
        Enter("Checkpoint1", Car);
        Wait(0.5f);
        // After the second-to-last checkpoint the next-checkpoint prop is hidden. The parking spot
        // only appears after the final checkpoint, when the remaining prop is hidden too.
        Assert.False(Active("NextCheckpointProp"));
        Assert.False(Active("Level1Spot"));
        Enter("Checkpoint2", Car);
        Wait(0.5f);
        Assert.True(Active("Level1Spot"));
        Assert.False(Active("CheckpointProp"));
    }

    [Fact]
    public void J11_ParkingFillsAndCompletesTheLevel()
    {
        StartLevel(3);
        TakeCheckpoints();
        EnterSensors();
        Wait(2);
        // Leaving a parking sensor hides the fill image and resets its fill to 0, so parking must
        // restart from empty.
        Exit("Sensor2", Car);
        Wait(0.3f);
        Assert.False(Active("ParkingImage"));
        Assert.Equal(0, Get<Image>("ParkingImage").fillAmount);

        Enter("Sensor2", Car);
        // After re-entering the sensor and staying about 23 s the fill image shows. About 1.5 s
        // later the level completes and the car is swapped for its showcase copy.
        Wait(23);
        Assert.True(Active("ParkingImage"));
        Wait(1.5f);
        Assert.False(Active("ParkingImage"));
        Assert.False(Car.activeSelf);
        int car = Game.selectedCar;
        Assert.True(Active("Showcase" + car));
        Assert.Equal(Find("Level3Showcase" + car).transform.position, Find("Showcase" + car).transform.position);
        Assert.True(Get<Camera>("ShowcaseCamera" + car).enabled);
        Assert.True(Get<AudioSource>("LevelCompleteSound").isPlaying);
        Assert.False(Active("Level3Spot"));
        // The star key is one above the level index, so level 3 stores its stars under "Stars4".
        // Completing level 3 also raises the unlocked count to 4 and adds 50 coins, 500 to 550.
        Assert.Equal(3, PlayerPrefs.GetInt("Stars4"));
        Assert.Equal(550, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal(4, PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked));
        // The completion time is shown as minutes, " : ", then two-digit seconds, and the test
        // expects zero minutes.
        Assert.Matches(@"^0 : [0-5]\d$", Get<Text>("LevelCompleteTime").text);
        Assert.False(Active("LevelCompleteDialogue"));

        // The completion dialogue appears about 6.3 s after completion. The third star follows
        // about 1.5 s later.
        Wait(6.3f);
        Assert.True(Active("LevelCompleteDialogue"));
        Assert.True(Active("Star0"));
        Assert.False(Active("Star2"));
        Wait(1.5f);
        Assert.True(Active("Star2"));
        Assert.Equal("Coins Earned : 50", Get<Text>("CoinsEarned").text);
        Assert.True(Printed("ConsoliAds.ShowAd 2"));
        Assert.False(Get<CameraRotationLevelComplete>("ShowcaseCamera" + car).shouldRotate);
    }

    [Fact]
    public void J12_TheLevelFailsWhenTheAllowedTimeRunsOutEvenAfterARepair()
    {
        StartLevel(1);
        // A crash followed by a repair does not extend the limit. Level 1 still fails between
        // about 72.6 s and 74.1 s after the crash, counting the 1.6 s wait before the repair.
        Hit("Wall");
        Wait(1.6f);
        Game.respawnAtHitPosition();
        Wait(71);
        Assert.False(Active("LevelFailDialogue"));
        Wait(1.5f);
        Assert.False(Game.startTimer);
        Assert.True(Game.gameFailed);
        Assert.True(Active("LevelFailDialogue"));
        Assert.True(Get<AudioSource>("LevelFailSound").isPlaying);
        Assert.True(Printed("ConsoliAds.ShowAd 2"));
        Assert.False(Active("Control0"));
    }

    [Fact]
    public void J13_CrashRepairForCoinsThenFailWithTooFew()
    {
        StartLevel(1);
        // Touching the ground is not a crash; only the wall hit later opens the crashed dialogue.
        // The car is moved between the two positions so the repair can be checked to return it to
        // the earlier one at (1, 0, 20).
        Hit("Ground");
        Assert.False(Active("CrashedDialogue"));
        Car.transform.position = new Vector3(1, 0, 20);
        Wait(1.5f);
        Car.transform.position = new Vector3(1, 0, 60);

        Hit("Wall");
        // The remaining time is captured at the crash. The timer must stay frozen while the
        // crashed and repair dialogues are shown.
        float timeLeft = Game.currentLevelTime;
        Assert.False(Game.startTimer || Active("Control0"));
        Assert.True(Get<AudioSource>("CrashSound").isPlaying);
        Assert.Contains("crashedAnim", Get<Animation>("CrashedDialogue").queued);
        Assert.True(Car.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Active("EngineSounds"));
        Wait(1.6f);
        Assert.True(Active("RepairDialogue") && !Active("CrashedDialogue"));
        Assert.Equal("500", Get<Text>("TotalCoins").text);
        Assert.Equal("25", Get<Text>("RequiredCoins").text);
        Assert.Equal(timeLeft, Game.currentLevelTime);

        Game.respawnAtHitPosition();
        // The first repair costs 25 coins (500 to 475) and makes the car dynamic again. The second
        // repair asks for 35 coins.
        Assert.Equal(475, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal(new Vector3(1, 0, 20), Car.transform.position);
        Assert.False(Car.GetComponent<Rigidbody>().isKinematic);
        Assert.True(ControlsShown && Game.startTimer && !Active("RepairDialogue"));
        Wait(9);
        Assert.False(Active("LevelFailDialogue"));
        Assert.True(Active("EngineSounds"));
        Assert.True(Game.currentLevelTime < timeLeft);

        Hit("Wall");
        Wait(1.6f);
        Assert.Equal("35", Get<Text>("RequiredCoins").text);
        // With only 30 coins against a cost of 35, the repair is refused. The coins stay at 30,
        // the dialogue stays open and the level fails about 8 s later.
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, 30);
        Game.respawnAtHitPosition();
        Assert.True(Active("RepairDialogue"));
        Assert.Equal(30, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Wait(7);
        Assert.False(Active("LevelFailDialogue"));
        Wait(1);
        Assert.True(Active("LevelFailDialogue") && !Active("RepairDialogue"));
        Assert.True(Get<AudioSource>("LevelFailSound").isPlaying);
        Assert.True(Printed("ConsoliAds.ShowAd 2"));
    }

    [Fact]
    public void J14_RewardedVideoRepairsWithoutPaying()
    {
        StartLevel(1);
        Hit("Wall");
        Wait(1.6f);
        // Watching the rewarded video repairs the car without spending coins and counts as one
        // respawn.
        Game.watchVideo();
        Assert.True(Printed("ConsoliAds.ShowAd 4"));
        Assert.False(Active("RepairDialogue"));
        Assert.Equal(500, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.False(Car.GetComponent<Rigidbody>().isKinematic);
        Assert.True(ControlsShown && Game.startTimer);
        Assert.Equal(1, Game.respawnCounter);
    }

    [Fact]
    public void J15_PauseHoldsTimeAndTheLevelButtonsLoad()
    {
        StartLevel(3);
        // Escape opens the pause dialogue and requests an ad. The level time must not move during
        // the 5 s spent paused.
        Host.Press(KeyCode.Escape);
        Wait(0.1f);
        float timeLeft = Game.currentLevelTime;
        Assert.True(Active("PauseDialogue"));
        Assert.False(Active("Control0"));
        Assert.True(Printed("ConsoliAds.ShowAd 3"));
        Wait(5);
        Assert.Equal(timeLeft, Game.currentLevelTime, 3);

        // Resume shows a three-step countdown, one text per second. The controls and time scale
        // return only after the third step.
        Game.resumeButtonClicked();
        Assert.False(Active("PauseDialogue"));
        Assert.True(Get<Text>("Countdown0").enabled);
        Wait(1.05f);
        Assert.True(Get<Text>("Countdown1").enabled && !Get<Text>("Countdown0").enabled);
        Wait(1);
        Assert.True(Get<Text>("Countdown2").enabled);
        Assert.False(Active("Control0"));
        Wait(1);
        Assert.True(ControlsShown && !Active("ResumeSheet"));
        Assert.Equal(1, Time.timeScale);

        // Restart must load a fresh handler instance on the same level. Next from level 3 moves on
        // to level 4.
        Gamehandler before = Game;
        Game.restartButtonClicked();
        Wait(0.1f);
        Assert.NotSame(before, Game);
        Assert.True(Active("Level3"));
        Game.nextButtonClicked();
        Wait(0.1f);
        Assert.True(Active("Level4"));
        Game.homeButtonClicked();
        Assert.True(Printed("ConsoliAds.ShowAd 1"));
        Wait(0.1f);
        Assert.Equal("MainMenu", Host.level);

        // From level 24, Next stays on level 24. Skip from there lands on level 4 and leaves the
        // unlocked count at 4.
        StartLevel(24);
        Game.nextButtonClicked();
        Wait(0.1f);
        Assert.True(Active("Level24"));
        Game.skipButtonClicked();
        Wait(0.1f);
        Assert.True(Active("Level4"));
        Assert.Equal(4, PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked));
    }

    [Fact]
    public void J16_RampTriggersSetTheCameraHeight()
    {
        StartLevel(1);
        RCC_CameraConfig camera = Car.GetComponent<RCC_CameraConfig>();
        // Entering RampUp sets the up flag and the last trigger to 1. RampCamera then lowers the
        // camera height to 1 at distance 10, and RampMiddle keeps it at 1.
        Enter("RampUp", Car);
        Assert.True(Game.up);
        Assert.Equal(1, Game.lastTriger);
        Enter("RampCamera", Car);
        Assert.Equal((1f, 10f), (camera.height, camera.distance));
        Enter("RampMiddle", Car);
        Assert.Equal(1f, camera.height);
        Exit("RampUp", Car);
        Assert.False(Game.up);
        // Once RampUp has been left, leaving RampCamera restores height 5 and sets the last
        // trigger to 2. A stay event after that does not change the height.
        Exit("RampCamera", Car);
        Assert.Equal((5f, 10f), (camera.height, camera.distance));
        Assert.Equal(2, Game.lastTriger);
        Trigger("OnTriggerStay", "RampCamera", Car);
        Assert.Equal(5f, camera.height);

        // On the way down the last trigger becomes 0. The height goes to 2.5 at RampCamera and 10
        // at RampMiddle, a stay after leaving RampDown sets it back to 2.5, and leaving RampMiddle
        // restores 5.
        Enter("RampDown", Car);
        Assert.True(Game.down);
        Assert.Equal(0, Game.lastTriger);
        Enter("RampCamera", Car);
        Assert.Equal(2.5f, camera.height);
        Enter("RampMiddle", Car);
        Assert.Equal(10f, camera.height);
        Exit("RampDown", Car);
        Trigger("OnTriggerStay", "RampCamera", Car);
        Assert.Equal(2.5f, camera.height);
        Exit("RampMiddle", Car);
        Assert.Equal(5f, camera.height);
    }

    [Fact]
    public void J17_BarriersRiseForTheCarAndTheGatedOnesOnlyFromFifteenLevels()
    {
        StartLevel(1);
        Assert.Equal("d_anim", Get<Animator>("PlazaBarrierArm").state);
        // Only the player's car raises the entry barrier; a traffic car entering queues no
        // animation.
        Enter("Barrier", Find("AICar"));
        Assert.Empty(Get<Animation>("BarrierArm").queued);
        Enter("Barrier", Car);
        Exit("Barrier", Car);
        Assert.Equal(new[] { "entry barrier up anim", "entry barrier down" }, Get<Animation>("BarrierArm").queued);
        Enter("RampBarrier", Car);
        // Below 15 unlocked levels the ramp barrier does not rise on entry and only plays its down
        // state on exit.
        Assert.Null(Get<Animator>("RampBarrierArm").state);
        Exit("RampBarrier", Car);
        Assert.Equal("rampDown", Get<Animator>("RampBarrierArm").state);

        // With 15 levels unlocked the scene sets the fourth-plaza preference to 1. The ramp and
        // plaza barriers then rise on entry, and the plaza barrier drops on exit.
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 15);
        StartLevel(1);
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.fourthPlaza));
        Enter("RampBarrier", Car);
        Assert.Equal("rampup", Get<Animator>("RampBarrierArm").state);
        Enter("PlazaBarrier", Car);
        Assert.Equal("b_up", Get<Animator>("PlazaBarrierArm").state);
        Exit("PlazaBarrier", Car);
        Assert.Equal("d_anim", Get<Animator>("PlazaBarrierArm").state);
    }

    [Fact]
    public void J18_TrafficIsDynamicInItsZoneAndFrozenAgainstTheCar()
    {
        StartLevel(1);
        GameObject ai = Find("AICar");
        Rigidbody body = ai.GetComponent<Rigidbody>();
        // A traffic car inside the traffic zone becomes dynamic. Touching the player car's trigger
        // freezes it and flags the collision until it leaves.
        Enter("TrafficZone", Car);
        Enter("TrafficZone", ai);
        Assert.False(body.isKinematic);
        string trigger = Car.name + "Trigger";
        Enter(trigger, ai);
        Assert.True(body.isKinematic);
        Assert.True(Get<collisionWithTraffic>(trigger).collision);
        Exit(trigger, ai);
        Assert.False(body.isKinematic || Get<collisionWithTraffic>(trigger).collision);
        // Leaving the zone makes the traffic car kinematic again.
        Exit("TrafficZone", ai);
        Assert.True(body.isKinematic);
    }

    [Fact]
    public void J19_EngineSoundFadesUpWithGasAndDownToZeroWithBrake()
    {
        StartLevel(1);
        AudioSource engine = Get<AudioSource>("EngineSound" + Game.selectedCar);
        engineSoundManager manager = Get<engineSoundManager>("EngineSoundManager");
        // Gas raises the volume to about 0.3 after 0.5 s and to a full 1 after 2 s.
        manager.gasPressed();
        Wait(0.5f);
        Assert.Equal(0.3f, engine.volume, 3);
        Wait(1.5f);
        Assert.Equal(1f, engine.volume);
        // Braking lowers the volume by 0.025 per 60th of a second, so 1 drops to 0.975 after one
        // frame and reaches 0 within 60 frames. Tracking the minimum shows that it never goes
        // below 0.
        manager.brakePressed();
        Wait(1 / 60f);
        Assert.Equal(0.975f, engine.volume, 4);
        float lowest = 1;
        for (int i = 0; i < 60; i++)
        {
            Wait(1 / 60f);
            lowest = Math.Min(lowest, engine.volume);
        }
        Assert.Equal(0f, lowest);
        Assert.Equal(0f, engine.volume);

        // Two frames of gas followed by a brake still ends at exactly 0, so the volume does not go
        // negative.
        manager.gasPressed();
        Wait(2 / 60f);
        manager.brakePressed();
        Wait(1 / 60f);
        Assert.Equal(0f, engine.volume);
    }

    [Fact]
    public void J20_FreeCameraTurnsWithATouchDragInModeFourWhenNotBound()
    {
        StartLevel(1);
        Game.ActivateFreeCam();
        Assert.True(Get<Camera>("FreeCamera").enabled);
        Transform camera = Find("FreeCamera").transform;
        // Each drag is a touch begin at (100, 100) followed one frame later by a move by the given
        // offset.
        void Drag(float dx, float dy)
        {
            Host.Touch(TouchPhase.Began, 100, 100);
            Wait(1 / 60f);
            Host.Touch(TouchPhase.Moved, 100 + dx, 100 + dy);
            Wait(1 / 60f);
        }

        // With the RCC camera not in switch mode 4, a drag leaves the free camera's yaw at 0.
        Drag(960, 0);
        Assert.Equal(0, camera.eulerAngles.y, 3);
        Get<RCC_Camera>("RCCCamera").cameraSwitchCount = 4;
        // In mode 4, a 960 px horizontal drag turns the yaw by 90 degrees. A 270 px vertical drag
        // lowers the pitch from 32 to 9.5 degrees.
        Drag(960, 0);
        Assert.Equal(32, camera.eulerAngles.x, 3);
        Assert.Equal(90, camera.eulerAngles.y, 3);
        Drag(0, 270);
        Assert.Equal(9.5f, camera.eulerAngles.x, 3);
        // While bound, drags do not turn the camera. After release, a drag of -960 px brings the
        // yaw back from 90 to 0.
        Game.BoundFreeCam();
        Drag(960, 0);
        Assert.Equal(90, camera.eulerAngles.y, 3);
        Game.ReleaseFreeCam();
        Drag(-960, 0);
        Assert.Equal(0, camera.eulerAngles.y, 3);
        Game.DeactivateFreeCam();
        Assert.False(Get<Camera>("FreeCamera").enabled || Get<TouchCamera1>("FreeCamera").enabled);
    }
}
