/*
 * Runs one gameplay scene: Awake picks a random car, and Start activates the level chosen by
 * MyGameConstants.currentLevel. It then drives the countdown, crash-repair, level-complete and
 * level-fail flows. While hit is false, Update counts down once startTimer is set and snapshots
 * the car's pose every 76 frames; both respawn methods put the car back at that pose. Completion
 * runs levelCompleteHandler into levelCompleteCameraHandler, which stores stars and coins in
 * PlayerPrefs and starts the dialogue coroutines. Failure runs RepairMeDialogue and RepairTimer
 * into levelFailHandler, whose branch respawnClicked decides. Dialogues set Time.timeScale near
 * zero, and the restart, home and skip buttons set it back to 1 before loading a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gamehandler : MonoBehaviour {

	/// <summary>
	/// One-shot request: Update clears it and activates child 1 of child 1 of the current level,
	/// the same object levelCompleteCameraHandler hides at completion.
	/// </summary>
	public bool showParkingSpot;

	public GameObject car;
	public GameObject[] availableCars;
	/// <summary>
	/// Scratch transform: set_level points it at the level's start point, and
	/// levelCompleteCameraHandler points it at the display spot for the selected car.
	/// </summary>
	private Transform obj;
	/// <summary>
	/// Chosen at random in Awake. The same index selects the car in availableCars, dummyCarBodies,
	/// dummyCamera, both camera rotation arrays and the engine sound children, so all of these must
	/// be ordered alike.
	/// </summary>
	public int selectedCar;

	/// <summary>
	/// Indexed by selectedCar: levelCompleteDialogueshow stops this rotation when the dialogue
	/// opens, and levelFailHandler stops the fail rotation in the next array.
	/// </summary>
	public CameraRotationLevelComplete[] cameraRotationHandler;
	public CameraRotationLevelFail[] cameraRotationHandler1;
	public GameObject failCamera;
	public bool rotateCamera;
	public GameObject rccCamera;

	public GameObject dummyCar;
	public GameObject[] dummyCarBodies;
	public GameObject[] dummyCamera;

	//Loading Splash
	int loadCounter;
	public int laodingCounter;
	/// <summary>
	/// LoadingAnimation and loadIt show these frames one at a time for 0.5 s each while loadCounter
	/// runs from 0 to 8, so nine entries are read.
	/// </summary>
	public GameObject[] loading;

	public GameObject levelCompleteDialogue;
	public AudioSource levelCompleteSound;
	public GameObject levelFailDialogue;
	public AudioSource levelFailSound;
	public GameObject PauseDialogue;
	public AudioSource ButtonClickSound;
	public GameObject[] Controls;
	public GameObject ObjectiveDialogue;
	/// <summary>
	/// One entry is shown per earned star, up to three.
	/// </summary>
	public GameObject[] stars;

	public Text txt;
	public Text txt2;
	/// <summary>
	/// afterResume flashes the first three entries in turn.
	/// </summary>
	public Text[] afterpausetext;
	public GameObject afterResumeSheet;


	public int randomUi;
	/// <summary>
	/// Maps 1 to 7 and 2 to 14; any other value is left unchanged.
	/// </summary>
	public void randomUiSelector ()
	{
		if (randomUi == 1) {
			randomUi = 7;
		} else if (randomUi == 2) {
			randomUi = 14;
		}
	}

	//Lets make an array to handle all practice levels
	public GameObject[] practiceLevels;

	//Let's make two int variables, current_level and total_levels
	public int current_level;
	/// <summary>
	/// Set to 25 in Start; it bounds the set_level loop and marks the last level in
	/// nextButtonClicked.
	/// </summary>
	int total_levels;
	bool LoadLevel;
	int levelToBeSet;
	bool steeringChecker;
	bool gearChecker;
	bool animController;

	/// <summary>
	/// Alternates on successive calls of respwanParkingPosition; MissionSuccessful reads it to
	/// decide whether parking must be redone.
	/// </summary>
	public bool respawnChecker;

	//free Camera

	public bool respawnCheckerThirdTime;
	public GameObject freeCamera;

	/// <summary>
	/// Respawn pose: seeded from the level start in set_level, refreshed by Update's periodic
	/// snapshot while hit is false, and applied by both respawn methods.
	/// </summary>
	private Vector3 oldPosition;
	private Quaternion oldrotation;
	private int frameCounter = 0;

	/// <summary>
	/// While true, the snapshot counter is frozen, so the pose saved before the crash survives;
	/// both respawn methods clear it.
	/// </summary>
	public bool hit;
	public bool respawnClicked;

	public Image respawnImage;

	public Text totalCoins;
	public Text requiredCoins;
	/// <summary>
	/// Starts at 15 in Start, and RepairMeDialogue adds 10 before each display, so the first repair
	/// costs 25 and the second 35.
	/// </summary>
	int coinsToRepair;
	/// <summary>
	/// Seconds counted by LevelFailDecisionMakerCoRoutine up to 8; both respawn methods reset it.
	/// </summary>
	int invokeTimer;
	public bool gameFailed;
	/// <summary>
	/// Respawns used in this level; levelCompleteCameraHandler turns it into stars and coins.
	/// </summary>
	public int respawnCounter;

	public GameObject repairMeDialogue;
	public GameObject crashed;

	public bool startTimer;
	public float[] totaltime;
	public float currentLevelTime;
	public Text levelCompleteTime;
	int starsCount = 0;
	// Sounds
	public AudioSource starsSound;
	public Text levelCompleteCoins;
	public GameObject coinsEarnedBar;
	int coinsEarned = 0;
	public GameObject coinImage;
	public GameObject spareCoinImage;
	public AudioSource coinsSound;

	//Store condition to avoid ads counter for 3 times in total
	public int randomUserInterface;

	public GameObject delayControlImage;

	//Ads should be displayed
	private bool displayAdsOnce;

	/// <summary>
	/// Runs before Start: it sets fourthPlaza once 15 or more levels are unlocked, starts the
	/// loading frames and activates one random car for set_level to place.
	/// </summary>
	private void Awake ()
	{
		if (PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked, 0) >= 15) {

			PlayerPrefs.SetInt (MyPlayerPrefs.fourthPlaza, 1);
		}
		respawnCounter = 0;
		// While this key is 1, MainMenuScript skips its LogScreen call.
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		LoadingAnimation ();
		// Random.Range with int arguments excludes the upper bound, so the index is within
		// availableCars.
		selectedCar = UnityEngine.Random.Range (0, availableCars.Length);
		availableCars [selectedCar].SetActive (true);
	}

	void Start ()
	{

		// The rewarded-video callback respawns the car without charging coins.
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShownEvent;

		// Reading with a default and writing it back stores 0 when the key is absent.
		PlayerPrefs.SetInt (MyPlayerPrefs.fourthPlaza, PlayerPrefs.GetInt (MyPlayerPrefs.fourthPlaza, 0));
		loadCounter = 0;
		invokeTimer = 0;
		coinsToRepair = 15;
		levelCompleteCoins.text = null;
		totalCoins.text = null;
		requiredCoins.text = null;
		coinsEarned = 0;
		starsCount = 0;
		// Per-level base times in seconds, replacing any Inspector value.
		totaltime = new float[] { 18000f,18f, 18f, 18f,
			20f, 25f, 25f, 60f, 30f, 300000f,
			25f, 60f, 40f, 35f, 45f,
			18f, 18f, 18f, 18f, 25f, 25f,25f,
			35f, 35f, 42f, 35f, 35f,
			40f, 50f, 55f, 90f, 80f, 80f, 90f, 70f, 100f,
			50f, 60f, 105f, 80f, 120f, 130f, 100f, 80f, 70f, 120f, 100f,
			140f, 130f, 100f, 150f, 150f, 150f, 130f, 130f, 150f
		};
		frameCounter = 0;
		// Same read-and-rewrite pattern: on first run the unlocked count becomes 0 and coins
		// become 500.
		PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked, 0));
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, PlayerPrefs.GetInt (MyPlayerPrefs.coins, 500));
		current_level = MyGameConstants.currentLevel;
		// Example: current_level 1 reads 18, and the next line makes it 18 * 4 = 72 seconds.
		currentLevelTime = totaltime [current_level];
		currentLevelTime *= 4f;
		total_levels = 25; //25 level is denoted from 0-24
		respawnCheckerThirdTime = true;
		set_level ();
	}

	// Update is called once per fram

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			pauseButtonClicked ();
		if (showParkingSpot) {

			showParkingSpot = false;
			practiceLevels [current_level].transform.GetChild (1).GetChild (1).gameObject.SetActive (true);
		}
		// The pose is saved when the counter reaches 75, after which it restarts at 0, so a
		// snapshot is taken every 76th frame while not hit.
		if (frameCounter == 75 && !hit) {
			frameCounter = 0;
			oldPosition = availableCars [selectedCar].transform.position;
			oldrotation = availableCars [selectedCar].transform.rotation;
		} else if (!hit)
			frameCounter++;
		
		// Decremented by Time.deltaTime, so the near-zero timeScale set by dialogues all but stops
		// the countdown.
		if (startTimer) {
			currentLevelTime -= Time.deltaTime;
			if (currentLevelTime <= 0) {
				// Out of time: the level fails as with no respawn clicked.
				startTimer = false;
				gameFailed = true;
				respawnClicked = false;
				levelFailHandler ();
			}
		}
	}

	string ToMinuteSeconds (float time)
	{
		// Example: 125.7 gives minutes 2 and seconds 5, and the else branch pads this to "2 : 05".
		int minutes = (int)(time / 60);
		int seconds = (int)(time % 60);
		if (seconds >= 10) {
			return (minutes + " : " + seconds);
		}
		else
		{
			return (minutes + " : 0" + seconds);
		}

	}

	//This function controls whether repairing is possible or not
	public void LevelFailDecisionMaker ()
	{
		// Silences the engine and opens the repair flow; RepairTimer later ends in
		// levelFailHandler.
		engineSound.SetActive (false);

		RepairMeDialogue ();
	}

	void LevelFailDecisionMakerCoRoutine ()
	{

		// Invoked by name once a second: while respawnClicked stays false it counts invokeTimer up
		// to 8, and the ninth call fails the level. A respawn click ends the chain because no
		// further Invoke is scheduled. Renaming the method breaks the string call.
		if (invokeTimer != 8) {
			if (!respawnClicked) {
				invokeTimer += 1;
				Invoke ("LevelFailDecisionMakerCoRoutine", 1);
			}
		} else if (invokeTimer == 8 && !respawnClicked) {
			levelFailHandler ();

		}
	}

	//This function takes care of the loading screen animation (squirrel one) which should be from 1-7
	public void LoadingAnimation ()
	{
		loading [loadCounter].SetActive (true);
		Invoke ("loadIt", 0.5f);
	}

	public void loadIt ()
	{
		loading [loadCounter].SetActive (false);
		// Stops after frame 8; the last frame is hidden by the final loadIt call.
		if (loadCounter < 8) {
			loadCounter++;
			LoadingAnimation ();
		}
	}

	//This function takes care of set up of new level
	void set_level ()
	{
		for (int i = 0; i < total_levels; i++) {
			// Only the level whose index equals current_level is activated; every other level is
			// deactivated.
			if (current_level == i) {
				if(i>44){
					respawnCheckerThirdTime = false;
				}
				practiceLevels [i].SetActive (true);
				// Child 0 of each level is its start point; both the car and the initial respawn
				// pose are copied from it.
				obj = practiceLevels [i].transform.GetChild (0);
				oldPosition = obj.position;
				oldrotation = obj.rotation;
				availableCars [selectedCar].transform.position = obj.position;
				availableCars [selectedCar].transform.rotation = obj.rotation;
				availableCars [selectedCar].SetActive (true);
				// Called by name after 5 seconds; the dialogue freezes time, and the countdown
				// starts only when okButtonClicked or playButtonClicked sets startTimer.
				Invoke ("showObjectiveDialogue", 5);

				showControls ();
			}

			else {
				practiceLevels [i].SetActive (false);
			}
		}

	}

	/*
	 *  Depending on the number of respawns, star counts are calculated
	*  0 = 3 stars
	*  1-2 = 2 stars
	*  more = 1 star
	*/
	public void levelCompleteCameraHandler ()
	{
		// The countdown stops first, so the time shown is what was left at completion.
		startTimer = false;
		levelCompleteTime.text = ToMinuteSeconds (currentLevelTime);
		rccCamera.SetActive (false);
		//Level is complete -> let's show them the final look now
		dummyCamera [selectedCar].GetComponent<Camera> ().enabled = true;
		// Path child 1 / child 0 / selectedCar is this car's display spot; the driven car is
		// hidden and its dummy body is placed there.
		obj = practiceLevels [current_level].transform.GetChild (1).GetChild (0).GetChild (selectedCar);
		dummyCarBodies [selectedCar].transform.position = obj.position;
		dummyCarBodies [selectedCar].transform.rotation = obj.rotation;
		availableCars [selectedCar].SetActive (false);
		dummyCarBodies [selectedCar].SetActive (true);
		practiceLevels [current_level].transform.GetChild (1).GetChild (1).gameObject.SetActive (false);

		//star counts
		if (respawnCounter == 0) {
			// Coins follow the same tiers as the stars: 50, 40 and 20. For example, two respawns
			// give 40 coins and 2 stars.
			coinsEarned = 50;
			starsCount = 3;
		} else if (respawnCounter <= 2) {
			coinsEarned = 40;
			starsCount = 2;
		} else {
			coinsEarned = 20;
			starsCount = 1;
		}

		// The key is stars + the level number, so level index 3 uses "Stars4". Only a better star
		// count overwrites the stored one.
		if (PlayerPrefs.GetInt (MyPlayerPrefs.stars + (current_level + 1), 0) < starsCount)
			PlayerPrefs.SetInt (MyPlayerPrefs.stars + (current_level + 1), starsCount);
		// Coins are added on every completion, even when the stored star count does not improve.
		PlayerPrefs.SetInt (MyPlayerPrefs.coins, PlayerPrefs.GetInt (MyPlayerPrefs.coins, 0) + coinsEarned);
		StartCoroutine (levelCompleteDialogueshow ());
	}

	IEnumerator levelCompleteDialogueshow ()
	{
		// WaitForSeconds uses scaled time, so these delays assume timeScale is 1 at completion.
		yield return new WaitForSeconds (6.0f);
		cameraRotationHandler [selectedCar].shouldRotate = false;
		levelCompleteDialogue.SetActive (true);

		for (int i = 0; i < starsCount; i++) {
			yield return new WaitForSeconds (0.5f);
			starsSound.Play ();
			stars [i].SetActive (true);

		}
		levelCompleteCoins.text = "Coins Earned : " + coinsEarned.ToString ();
		coinsEarnedBar.SetActive (true);

		yield return new WaitForSeconds (0.3f);
		levelCompleteCoins.gameObject.SetActive (true);
		StartCoroutine (CoinsCounter ());
	}

	IEnumerator CoinsCounter ()
	{
		yield return new WaitForSeconds (0.02f);
		// Requests an ad 0.02 s after the coins text appears.
		showAds ();
	}
	// Helper Functionalities

	/* This function controls modification to repairMeDialogue */
	public void RepairMeDialogue ()
	{
		// Clearing the flag lets RepairTimer's drain run and sends the later levelFailHandler into
		// its fail branch unless the player respawns.
		respawnClicked = false;
		//set new repair cost
		coinsToRepair += 10;

		// Shows the current balance (500 if it was never stored) beside the raised cost.
		totalCoins.text = PlayerPrefs.GetInt (MyPlayerPrefs.coins, 500).ToString ();
		requiredCoins.text = coinsToRepair.ToString ();
		StartCoroutine (RepairTimer ());
	}

	void showAds ()
	{
		if (!ConsoliPELDERIXUtills.areAdsRemoved ()) {
			// show banner ads by Consoli
			ConsoliPELDERIXUtills.showAd (2);
		}
	}

	IEnumerator RepairTimer ()
	{
		// Stops the gameplay music, waits 1.5 s, then drains the repair bar until it empties or a
		// respawn sets respawnClicked.
		gpSound.Stop ();
		yield return new WaitForSeconds (1.5f);
		crashed.SetActive (false);
		repairMeDialogue.SetActive (true);
		// Image.fillAmount is clamped to 0..1, so it reaches exactly 0. Each step subtracts 0.4
		// times the frame's deltaTime and then waits 0.05 s. At 60 fps that is about 0.0067 per
		// step, roughly 7.5 s for a full bar.
		while (respawnImage.fillAmount != 0) {
			if (!respawnClicked) {
				respawnImage.fillAmount -= 0.4f * Time.deltaTime;
				yield return new WaitForSeconds (0.05f);
			} else {
				// The break leaves the loop, so levelFailHandler still runs; with respawnClicked
				// true it takes the branch that restores audio.
				StopCoroutine (RepairTimer ());
				break;
			}

		}

		levelFailHandler ();
	}

	public void hideControls ()
	{
		// Touches Controls 0 to 6, so the array needs at least seven entries; entries 0 and 1 also
		// have their Image toggled.
		for (int i = 0; i < 7; i++) {
			Controls [i].SetActive (false);
			if (i == 0 || i == 1) {
				Controls [i].GetComponent<Image> ().enabled = false;
			}
		}
	}

	public void DeactivateFreeCam ()
	{
		// The Camera and TouchCamera1 are always toggled together, here and in ActivateFreeCam.
		freeCamera.GetComponent<Camera> ().enabled = false;
		freeCamera.GetComponent<TouchCamera1> ().enabled = false;

	}

	public void ActivateFreeCam ()
	{
		freeCamera.GetComponent<Camera> ().enabled = true;
		freeCamera.GetComponent<TouchCamera1> ().enabled = true;
	}

	public void showControls ()
	{
		for (int i = 0; i < 7; i++) {
			Controls [i].SetActive (true);
			if (i == 0 || i == 1) {
				Controls [i].GetComponent<Image> ().enabled = true;
			}
		}
	}

	public void ReleaseFreeCam ()
	{
		freeCamera.GetComponent<TouchCamera1> ().BoundCam = false;
	}

	public void BoundFreeCam ()
	{
		freeCamera.GetComponent<TouchCamera1> ().BoundCam = true;
	}

	public void stopRaceAnim ()
	{
	}

	public void stopGearAnim ()
	{
	}

	public void stopSteeringAnim ()
	{
	}

	public void stopBrakeAnim ()
	{
	}

	public void startRaceAnim ()
	{
	}

	public void startGearAnim ()
	{
	}

	public void startBrakeAnim ()
	{
	}

	public void startSteeringAnim ()
	{
	}

	// This function is handling level complete state

	public void levelCompleteHandler ()
	{
		// Order: free camera and controls go off, then the showcase and rewards run, then the
		// music switches.
		DeactivateFreeCam ();
		hideControls ();
		levelCompleteCameraHandler (); 
		gpSound.Stop ();
		levelCompleteSound.Play ();
		//This part should be handled only if current level == levels unlocked, so that incremental achievement can be set
		//This is unlocking process

		if (current_level >= PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked, 0)) {
			// Unlocking only moves forward: completing index 3 when 3 are unlocked stores 4, and
			// replaying an earlier level leaves the count alone.
			PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, current_level + 1);
		}	
	}

	public void watchVideo ()
	{
		// The reward arrives through onRewardedVideoAdShownEvent, which Start subscribes.
		ConsoliPELDERIXUtills.showRewardedVideo ();
	}

	/// <summary>
	/// Paid respawn that runs only when the balance covers coinsToRepair; for example, 500 coins at
	/// a cost of 25 leaves 475. If the balance is too low nothing happens, and RepairTimer keeps
	/// draining.
	/// </summary>
	public void respawnAtHitPosition ()
	{
		//car hit anything, repair me should be active
		if (PlayerPrefs.GetInt (MyPlayerPrefs.coins, 500) - coinsToRepair >= 0) {
			respawnCounter++;
			invokeTimer = 0;
			respawnClicked = true;

			if (rccCamera.GetComponent<RCC_Camera> ().cameraSwitchCount == 4)
				ActivateFreeCam ();
			gameFailed = false;
			//deducting coins
			PlayerPrefs.SetInt (MyPlayerPrefs.coins, PlayerPrefs.GetInt (MyPlayerPrefs.coins, 500) - coinsToRepair);
			respawnImage.fillAmount = 1;
			startTimer = true;
			rccCamera.SetActive (true);
			frameCounter = 0;
			failCamera.GetComponent<Camera> ().enabled = false;
			showControls ();
			// Repairs, unfreezes physics and returns the car to the last snapshot; clearing hit
			// restarts the snapshot counter.
			availableCars [selectedCar].GetComponent<RCC_CarControllerV3> ().repairNow = true;
			availableCars [selectedCar].GetComponent<Rigidbody> ().isKinematic = false;
			availableCars [selectedCar].transform.position = oldPosition;
			availableCars [selectedCar].transform.rotation = oldrotation;
			hit = false;
			repairMeDialogue.SetActive (false);
		}
	}

	public void onRewardedVideoAdShownEvent ()
	{
		// Same restore as respawnAtHitPosition but without deducting coins; keep the two in step
		// when changing either.
		respawnCounter++;
		invokeTimer = 0;
		respawnClicked = true;

		if (rccCamera.GetComponent<RCC_Camera> ().cameraSwitchCount == 4)
			ActivateFreeCam ();
		gameFailed = false;

		respawnImage.fillAmount = 1;
		startTimer = true;
		rccCamera.SetActive (true);
		frameCounter = 0;
		failCamera.GetComponent<Camera> ().enabled = false;
		showControls ();
		availableCars [selectedCar].GetComponent<RCC_CarControllerV3> ().repairNow = true;
		availableCars [selectedCar].GetComponent<Rigidbody> ().isKinematic = false;
		availableCars [selectedCar].transform.position = oldPosition;
		availableCars [selectedCar].transform.rotation = oldrotation;
		hit = false;
		repairMeDialogue.SetActive (false);
	}

	/// <summary>
	/// Holds per-car engine audio children indexed by selectedCar.
	/// </summary>
	public GameObject engineSound;
	//This function is handling level completing failure
	public void levelFailHandler ()
	{
		//We will use this to handle level fail
	
		if (!respawnClicked) {
			// respawnClicked picks the branch: false is the final failure, shown with its dialogue
			// and an ad; true means a respawn already happened, so only audio is restored.
			repairMeDialogue.SetActive (false);
			hideControls ();
			levelFailDialogue.SetActive (true);
			levelFailSound.Play ();
			cameraRotationHandler1 [selectedCar].shouldRotate = false;
			showAds ();
		} else {

			// The selected car's engine audio restarts at volume 0.
			engineSound.transform.GetChild (selectedCar).GetComponent<AudioSource> ().volume = 0;
			engineSound.SetActive (true);
			gpSound.Play ();
		}

	}

	public void respwanParkingPosition ()
	{
		// MissionSuccessful calls this when parking fills on levels above 24. The first call moves
		// child 2/0 to the pose of 2/2/0, swaps active 2/1 for 2/2 and unfreezes the car, so the
		// player must park again. The next call either moves on to a third spot, when
		// respawnCheckerThirdTime is false, or completes the level.
		if (!respawnChecker) {
			respawnChecker = true;
			practiceLevels [current_level].transform.GetChild (2).GetChild (0).position = practiceLevels [current_level].transform.GetChild (2).GetChild (2).GetChild (0).position;
			practiceLevels [current_level].transform.GetChild (2).GetChild (1).gameObject.SetActive (false);
			practiceLevels [current_level].transform.GetChild (2).GetChild (2).gameObject.SetActive (true);
			practiceLevels [current_level].transform.GetChild (2).GetChild (0).rotation = practiceLevels [current_level].transform.GetChild (2).GetChild (2).GetChild (0).rotation;
			availableCars [selectedCar].GetComponent<Rigidbody> ().isKinematic = false;
		} else if (!respawnCheckerThirdTime) {

			respawnChecker = false;
		
			respwanParkingPositionThirdTime ();
		} else {
			respawnChecker = false;

			levelCompleteHandler ();
		}
	}

	public void respwanParkingPositionThirdTime ()
	{
		// Sets both flags true, so the parking after this one completes the level through
		// respwanParkingPosition's last branch.
		if (!respawnChecker) {
			respawnChecker = true;
			respawnCheckerThirdTime = true;
			practiceLevels [current_level].transform.GetChild (2).GetChild (0).position = practiceLevels [current_level].transform.GetChild (2).GetChild (3).GetChild (0).position;
			practiceLevels [current_level].transform.GetChild (2).GetChild (2).gameObject.SetActive (false);
			practiceLevels [current_level].transform.GetChild (2).GetChild (3).gameObject.SetActive (true);
			practiceLevels [current_level].transform.GetChild (2).GetChild (0).rotation = practiceLevels [current_level].transform.GetChild (2).GetChild (3).GetChild (0).rotation;
			availableCars [selectedCar].GetComponent<Rigidbody> ().isKinematic = false;
		}
	}

	/// <summary>
	/// Gameplay music: it starts with the objective dialogue, stops on crash or completion and
	/// resumes after a respawn.
	/// </summary>
	public AudioSource gpSound;
	public bool up;
	public bool down;
	public int lastTriger;

	public void showObjectiveDialogue ()
	{
		gpSound.Play ();
		txt.text = "Collect all the check points and reach the parking destination with safety";
		ObjectiveDialogue.SetActive (true);
		// A near-zero timeScale all but stops physics, the countdown and scaled waits until
		// okButtonClicked sets it back to 1.
		Time.timeScale = 0.00001f;
	}

	public void showTutorialDialogue ()
	{
		gpSound.Play ();
		txt2.text = "Collect all check points and reach the parking destination with safety";

		Time.timeScale = 0.00001f;
	}


	// Button Functionalities
	public void skipButtonClicked ()
	{
		Time.timeScale = 1f;
		ButtonClickSound.Play ();
		// Raises the unlocked count to at least 4, then reloads GamePlay at index 4.
		if (PlayerPrefs.GetInt (MyPlayerPrefs.levelsUnlocked, 0) <= 4) {
			PlayerPrefs.SetInt (MyPlayerPrefs.levelsUnlocked, 4);
		}
		MyGameConstants.currentLevel = 4;
		Application.LoadLevel ("GamePlay");

	}

	public void playButtonClicked ()
	{
		ButtonClickSound.Play ();
		startTimer = true;
		showControls ();
		Time.timeScale = 1;
	}

	public void okButtonClicked ()
	{
		ButtonClickSound.Play ();
		ObjectiveDialogue.SetActive (false);
		startTimer = true;
		showControls ();
		Time.timeScale = 1;
	}

	public void pauseButtonClicked ()
	{
		ButtonClickSound.Play ();
		hideControls ();
		// PlayQueued starts the animation after any one already playing; the Escape key in Update
		// also leads here.
		PauseDialogue.GetComponent<Animation> ().PlayQueued ("gameOverAnim");
		PauseDialogue.SetActive (true);
		Time.timeScale = 0.00001f;
		if (!ConsoliPELDERIXUtills.areAdsRemoved ()) {
			// show Interstitial ads by Consoli
			ConsoliPELDERIXUtills.showAd (3);
		}
	}

	public void resumeButtonClicked ()
	{
		ButtonClickSound.Play ();
		PauseDialogue.SetActive (false);
		afterResumeSheet.SetActive (true);
		StartCoroutine (afterResume ());
	}

	IEnumerator afterResume ()
	{
		// timeScale is still near zero here, so each 0.00001 s scaled wait lasts about one real
		// second and the three texts act as a countdown before play resumes.
		for (int i = 0; i < 3; i++) {
			afterpausetext [i].enabled = true;
			yield return new WaitForSeconds (0.00001f);
			afterpausetext [i].enabled = false;
		}
		afterResumeSheet.SetActive (false);
		showControls ();
		Time.timeScale = 1;
	}

	public void restartButtonClicked ()
	{
		Time.timeScale = 1f;
		ButtonClickSound.Play ();
		Application.LoadLevel ("GamePlay");

	}

	public void homeButtonClicked ()
	{
		ButtonClickSound.Play ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
		if (!ConsoliPELDERIXUtills.areAdsRemoved ()) {
			// show Interstitial ads by Consoli
			ConsoliPELDERIXUtills.showAd (1);
		}
	}

	public void nextButtonClicked ()
	{
		ButtonClickSound.Play ();
		showControls ();
		availableCars [selectedCar].GetComponent<Rigidbody> ().isKinematic = false;
		// On the last index (24), MyGameConstants.currentLevel is left unchanged, so GamePlay
		// reloads the same level; otherwise it advances by one.
		if (current_level  == total_levels - 1) {
			availableCars [selectedCar].GetComponent<Rigidbody> ().isKinematic = true;
			Application.LoadLevel ("GamePlay");
		} else {

			MyGameConstants.currentLevel = current_level + 1;
			Application.LoadLevel ("GamePlay");
		}

	}
}
