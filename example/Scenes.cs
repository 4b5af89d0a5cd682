/*
 * Builds the menu and gameplay scenes in code and registers them with Host. On each level load,
 * Host removes the previous scene's objects and calls the matching builder, so every load starts
 * from fresh objects. MainMenu makes the menu, a level selection of five pages with five locks
 * each, and a five-slot card carousel. GamePlay makes one Gamehandler first, then cameras, two
 * cars, dialogues, 25 practice levels, checkpoints, a parking bay, ramps, barriers, traffic and
 * sounds, and hands that Gamehandler to most scripts. Every object comes from Make, which names,
 * parents and activates it; Add puts one component on such an object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes that the engine's editor would hold, built in code: the objects, the scripts of
/// src/ on them and their public fields filled as the editor would. Blank objects stand in for art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Register must run before the first Application.LoadLevel takes effect, because
        // Host.Frame looks the level name up in this table.
        Host.levels["MainMenu"] = MainMenu;
        Host.levels["GamePlay"] = GamePlay;
        // The ad SDK's settings, which the game sets in the SDK's own editor panel.
        ConsoliAds.Instance.rateUsURL = "https://example.com/rate-us";
        ConsoliAds.Instance.supportEmail = "support@example.com";
        // In the ConsoliAds stub, ShowAd with index 4 raises the rewarded-video event; any other
        // index is only printed.
        ConsoliAds.Instance.rewardedVideoIndex = 4;
    }

    public static void MainMenu()
    {
        // This one click source goes to every menu script that plays a button sound, so they all
        // share one AudioSource.
        AudioSource music = Add<AudioSource>("MenuMusic");
        AudioSource click = Add<AudioSource>("ClickSound");
        AudioSource selectionMusic = Add<AudioSource>("SelectionMusic");

        GameObject menu = Make("Menu");
        GameObject removeAdsButton = Make("RemoveAdsButton", menu);
        // Host skips inactive objects, and the scripts under them, in its Awake, Start and Update
        // passes until something activates them.
        GameObject rateUsDialogue = Make("RateUsDialogue", menu, false);
        GameObject intro = Make("Intro", menu);
        Make("IntroPart0", intro);
        Make("IntroPart1", intro, false);
        Make("IntroPart2", intro, false);
        Make("Panel", menu).AddComponent<hideIt>();

        // This is an inactive root object, so levelSelection and controlshandlerofLevelSelection
        // get no Awake or Start until it becomes active.
        GameObject selection = Make("LevelSelection", null, false);
        selection.AddComponent<Animation>();
        levelSelection levels = selection.AddComponent<levelSelection>();
        levels.pages = new GameObject[5];
        levels.locks = new GameObject[25];
        for (int page = 0; page < 5; page++)
        {
            levels.pages[page] = Make("Page" + page, selection, false);
            levels.pages[page].AddComponent<Animation>();
            // Locks are numbered by level across pages: page p holds locks 5p to 5p+4. Page 2
            // holds Lock10 to Lock14, and the 25 locks fill five pages of five.
            for (int level = page * 5; level < page * 5 + 5; level++)
                levels.locks[level] = Make("Lock" + level, levels.pages[page]);
        }
        levels.nextLevels = Make("NextArrow", selection);
        levels.previousLevels = Make("PreviousArrow", selection);
        levels.UnlockAllButton = Make("UnlockAllButton", selection);
        levels.mm = menu;
        levels.ssSound = selectionMusic;
        levels.mmSound = music;
        controlshandlerofLevelSelection arrows = selection.AddComponent<controlshandlerofLevelSelection>();
        // Both scripts get the same two arrow objects, and the handler field points the arrow
        // script at the levelSelection.
        arrows.nextLevels = levels.nextLevels;
        arrows.previousLevels = levels.previousLevels;
        arrows.handler = levels;

        // The menu object carries five scripts (AnimationScript, MainMenuScript, RateUsHandler,
        // removeAds and buttonSound), all given the same click source.
        AnimationScript animation = menu.AddComponent<AnimationScript>();
        animation.levelSelector = selection;
        animation.mainMenuSound = music;
        animation.buttonSound = click;
        menu.AddComponent<MainMenuScript>().buttonSound = click;
        RateUsHandler rateUs = menu.AddComponent<RateUsHandler>();
        rateUs.RateUsDialogue = rateUsDialogue;
        rateUs.ButtonClick = click;
        removeAds remove = menu.AddComponent<removeAds>();
        remove.removeAdsButton = removeAdsButton;
        remove.buttonSound = click;
        menu.AddComponent<buttonSound>().bs = click;

        // The about screen is an inactive root object; its mm field points back to the menu.
        Make("AboutScreen", null, false).AddComponent<aboutUsHandlerScript>().mm = menu;
        Make("Store").AddComponent<PELDERIXInAppPurchases>();

        // Five card groups, one a slot: spare left, left, middle, right, spare right.
        GameObject carousel = Make("Carousel");
        for (int group = 0; group < 5; group++)
        {
            // Only groups 1 to 3 start active; the spare groups 0 and 4 are made inactive.
            GameObject cards = Make("CardGroup" + group, carousel, group != 0 && group != 4);
            MovementScript movement = cards.AddComponent<MovementScript>();
            movement.cardProperty = new CardProperty[2];
            for (int card = 0; card < 2; card++)
            {
                // "ab"[card] appends a or b, naming the cards Card0a and Card0b up to Card4b.
                GameObject cardObject = Make("Card" + group + "ab"[card], cards);
                cardObject.AddComponent<Image>();
                CardProperty property = movement.cardProperty[card] = cardObject.AddComponent<CardProperty>();
                // Exactly one flag is true on each card: the one for its group's slot. Both cards
                // of group 2, for example, are middle cards.
                property.spareLeftCard = group == 0;
                property.leftCard = group == 1;
                property.middleCard = group == 2;
                property.rightCard = group == 3;
                property.spareRightCard = group == 4;
            }
        }
        StopTweens tweens = Make("Arrows", carousel).AddComponent<StopTweens>();
        // Each arrow is a Button on its own object under the carousel; StopTweens keeps their
        // GameObjects.
        tweens.leftButton = Add<Button>("LeftArrow", carousel).gameObject;
        tweens.rightButton = Add<Button>("RightArrow", carousel).gameObject;
        tweens.buttonSound = click;
    }

    public static void GamePlay()
    {
        // First, so that its Start has set the level before any other script reads it.
        GameObject handler = Make("GameHandler");
        // Host.objects keeps creation order and Host.Frame runs each pass in that order, so this
        // Start comes before that of any other script built here.
        Gamehandler game = handler.AddComponent<Gamehandler>();
        game.gpSound = Add<AudioSource>("GameplayMusic");
        game.ButtonClickSound = Add<AudioSource>("ClickSound");
        game.levelCompleteSound = Add<AudioSource>("LevelCompleteSound");
        game.levelFailSound = Add<AudioSource>("LevelFailSound");
        game.starsSound = Add<AudioSource>("StarsSound");
        // One crash source is shared by both cars' collision scripts.
        AudioSource crashSound = Add<AudioSource>("CrashSound");

        game.rccCamera = Make("RCCCamera");
        RCC_Camera rccCamera = game.rccCamera.AddComponent<RCC_Camera>();
        game.freeCamera = Make("FreeCamera");
        // These cameras and TouchCamera1 start disabled. Host starts and updates only enabled
        // scripts, so TouchCamera1 stays idle until it is enabled.
        game.freeCamera.AddComponent<Camera>().enabled = false;
        TouchCamera1 touchCamera = game.freeCamera.AddComponent<TouchCamera1>();
        touchCamera.FreeCamera = rccCamera;
        touchCamera.enabled = false;
        game.failCamera = Make("FailCamera");
        game.failCamera.AddComponent<Camera>().enabled = false;

        // Each of these arrays has one slot per car. Index i ties car i to its showcase body,
        // showcase camera, both orbit scripts, camera config and engine sound.
        game.availableCars = new GameObject[2];
        game.dummyCarBodies = new GameObject[2];
        game.dummyCamera = new GameObject[2];
        game.cameraRotationHandler = new CameraRotationLevelComplete[2];
        game.cameraRotationHandler1 = new CameraRotationLevelFail[2];
        RCC_CameraConfig[] cameraConfigs = new RCC_CameraConfig[2];
        GameObject engineSound = game.engineSound = Make("EngineSounds");
        AudioSource[] engineSounds = new AudioSource[2];
        for (int i = 0; i < 2; i++)
        {
            // Cars start inactive at the root and carry the tag Car.
            GameObject car = game.availableCars[i] = Make("Car" + i, null, false);
            car.tag = "Car";
            car.AddComponent<Rigidbody>();
            car.AddComponent<Collider>();
            car.AddComponent<RCC_CarControllerV3>();
            cameraConfigs[i] = car.AddComponent<RCC_CameraConfig>();
            CarCollisionDetection collision = car.AddComponent<CarCollisionDetection>();
            collision.gameHandlerScript = game;
            collision.collisionSound = crashSound;
            // A child object with its own Collider carries collisionWithTraffic, separate from the
            // car's own collider.
            Add<Collider>("Car" + i + "Trigger", car).gameObject.AddComponent<collisionWithTraffic>();

            GameObject body = game.dummyCarBodies[i] = Make("Showcase" + i, null, false);
            GameObject camera = game.dummyCamera[i] = Make("ShowcaseCamera" + i, body);
            camera.AddComponent<Camera>().enabled = false;
            // Both orbit scripts sit on the same showcase camera and orbit the showcase body, not
            // the car.
            CameraRotationLevelComplete orbit = game.cameraRotationHandler[i] = camera.AddComponent<CameraRotationLevelComplete>();
            orbit.car = body;
            orbit.Level_identifier = game;
            CameraRotationLevelFail failOrbit = game.cameraRotationHandler1[i] = camera.AddComponent<CameraRotationLevelFail>();
            failOrbit.car = body;
            failOrbit.Level_identifier = game;
            // The engine sources are children of EngineSounds, which Gamehandler holds as
            // engineSound; the same array goes to engineSoundManager below.
            engineSounds[i] = Add<AudioSource>("EngineSound" + i, engineSound);
        }

        game.loading = new GameObject[9];
        for (int i = 0; i < 9; i++)
            game.loading[i] = Make("Loading" + i, null, false);

        game.ObjectiveDialogue = Make("ObjectiveDialogue", null, false);
        game.txt = Add<Text>("ObjectiveText", game.ObjectiveDialogue);
        game.txt2 = Add<Text>("TutorialText");
        game.PauseDialogue = Make("PauseDialogue", null, false);
        game.PauseDialogue.AddComponent<Animation>();
        game.afterResumeSheet = Make("ResumeSheet", null, false);
        game.afterpausetext = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            game.afterpausetext[i] = Add<Text>("Countdown" + i, game.afterResumeSheet);
            // The three countdown texts start disabled.
            game.afterpausetext[i].enabled = false;
        }
        game.levelCompleteDialogue = Make("LevelCompleteDialogue", null, false);
        game.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
            game.stars[i] = Make("Star" + i, game.levelCompleteDialogue, false);
        game.levelCompleteTime = Add<Text>("LevelCompleteTime", game.levelCompleteDialogue);
        game.coinsEarnedBar = Make("CoinsBar", game.levelCompleteDialogue, false);
        game.levelCompleteCoins = Add<Text>("CoinsEarned", game.levelCompleteDialogue, false);
        game.levelFailDialogue = Make("LevelFailDialogue", null, false);
        game.crashed = Make("CrashedDialogue", null, false);
        game.crashed.AddComponent<Animation>();
        game.repairMeDialogue = Make("RepairDialogue", null, false);
        game.totalCoins = Add<Text>("TotalCoins", game.repairMeDialogue);
        game.requiredCoins = Add<Text>("RequiredCoins", game.repairMeDialogue);
        game.respawnImage = Add<Image>("RespawnImage", game.repairMeDialogue);
        game.Controls = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            game.Controls[i] = Make("Control" + i);
            // Only Control0 and Control1 get an Image; the other five are bare objects.
            if (i < 2)
                game.Controls[i].AddComponent<Image>();
        }

        // Each level: child 0 its spawn pose, child 1 the showcase poses (one a car) and the
        // parking spot, child 2 the staged parking spots.
        game.practiceLevels = new GameObject[25];
        for (int i = 0; i < 25; i++)
        {
            GameObject level = game.practiceLevels[i] = Make("Level" + i, null, false);
            Transform spawn = Make("Level" + i + "Spawn", level).transform;
            // Level i spawns at (10i, 0, 5), turned 10i degrees about y: level 3 spawns at (30, 0,
            // 5) facing 30 degrees. Positions are local in the Host transform.
            spawn.position = new Vector3(10 * i, 0, 5);
            spawn.rotation = Quaternion.Euler(0, 10 * i, 0);
            GameObject parking = Make("Level" + i + "Parking", level);
            GameObject showcase = Make("Level" + i + "Showcase", parking);
            for (int car = 0; car < 2; car++)
                Make("Level" + i + "Showcase" + car, showcase).transform.position = new Vector3(10 * i + 3 * car, 0, 40);
            // Under Parking, child 0 is the showcase group and child 1 is this spot, made
            // inactive.
            Make("Level" + i + "Spot", parking, false);
            GameObject stages = Make("Level" + i + "Stages", level);
            // The Stages children, in order, are Target, Stage1, and the inactive Stage2 and
            // Stage3. Make returns each of the last two stages, so its pose object is parented to
            // it.
            Make("Level" + i + "Target", stages);
            Make("Level" + i + "Stage1", stages);
            Make("Level" + i + "Stage2Pose", Make("Level" + i + "Stage2", stages, false));
            Make("Level" + i + "Stage3Pose", Make("Level" + i + "Stage3", stages, false));
        }

        checkPoints course = Make("CheckpointCourse").AddComponent<checkPoints>();
        course.gameHandlerScript = game;
        course.checkpointProp = Add<Animation>("CheckpointProp").gameObject;
        course.nextCheckpointProp = Add<Animation>("NextCheckpointProp").gameObject;
        course.checkpoints = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject checkpoint = course.checkpoints[i] = Add<Collider>("Checkpoint" + i).gameObject;
            // Checkpoints lie 20 apart along z and turn 30 degrees more each time: (0, 0, 0) at 0,
            // (0, 0, 20) at 30 and (0, 0, 40) at 60.
            checkpoint.transform.position = new Vector3(0, 0, 20 * i);
            checkpoint.transform.rotation = Quaternion.Euler(0, 30 * i, 0);
            // Every checkpoint trigger points at the course and at the same two shared props, as
            // yellow and orange.
            checkPointCollision trigger = checkpoint.AddComponent<checkPointCollision>();
            trigger.checkpointsScript = course;
            trigger.yellow = course.checkpointProp;
            trigger.orange = course.nextCheckpointProp;
        }

        MissionSuccessful bay = Make("ParkingBay").AddComponent<MissionSuccessful>();
        bay.collider1 = Add<ParkingDetection>("Sensor1");
        bay.collider2 = Add<ParkingDetection>("Sensor2");
        bay.collider3 = Add<ParkingDetection>("Sensor3");
        bay.collider4 = Add<ParkingDetection>("Sensor4");
        // The bay is given car 0 only.
        bay.car = game.availableCars[0];
        // game_handler takes the GameHandler object, while the other scripts get the Gamehandler
        // component.
        bay.game_handler = handler;
        bay.checkpointshandler = course;
        Image parkingImage = Add<Image>("ParkingImage", null, false);
        // An Image's fill starts at 1, so it is set to 0 here; the image object is inactive.
        parkingImage.fillAmount = 0;
        bay.parkingImage = parkingImage.gameObject;

        Add<driveUp>("RampUp").gamehandlerScript = game;
        Add<driveDown>("RampDown").gamehandlerScript = game;
        RampCameraHandler rampCamera = Add<RampCameraHandler>("RampCamera");
        // Both ramp scripts share the cameraConfigs array, indexed like the cars.
        rampCamera.cameraHandler = cameraConfigs;
        rampCamera.gamehandlerScript = game;
        middlePathOfRamp rampMiddle = Add<middlePathOfRamp>("RampMiddle");
        rampMiddle.cameraHandler = cameraConfigs;
        rampMiddle.gamehandlerScript = game;

        Add<barrierHandler>("Barrier").barriers = Add<Animation>("BarrierArm").gameObject;
        barrierHandler rampBarrier = Add<barrierHandler>("RampBarrier");
        rampBarrier.ramp = true;
        // The plain barrier's arm has an Animation, while the ramp and plaza arms have an
        // Animator; their scripts have ramp or fourthPlaza set.
        rampBarrier.barriers = Add<Animator>("RampBarrierArm").gameObject;
        barrierHandler plazaBarrier = Add<barrierHandler>("PlazaBarrier");
        plazaBarrier.fourthPlaza = true;
        plazaBarrier.barriers = Add<Animator>("PlazaBarrierArm").gameObject;

        Add<TrafficCarHandler>("TrafficZone");
        GameObject aiCar = Make("AICar");
        aiCar.tag = "ET_AI";
        // The AI car has a kinematic body and the tag ET_AI.
        aiCar.AddComponent<Rigidbody>().isKinematic = true;
        aiCar.AddComponent<Collider>();

        engineSoundManager engine = Add<engineSoundManager>("EngineSoundManager");
        engine.engineSounds = engineSounds;
        engine.brake = Add<AudioSource>("BrakeSound");
        engine.gameHandlerScript = game;

        Add<Collider>("Wall");
        // Ground is tagged "Don't Collide"; Wall stays Untagged.
        Add<Collider>("Ground").gameObject.tag = "Don't Collide";
    }

    /// <summary>
    /// The GameObject constructor adds the object to Host.objects, so the order of calls here is
    /// the order of Host's passes. A null parent makes a root object, and the active flag is set
    /// after parenting.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Takes the same arguments as Make and returns the one component it adds.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }
}
