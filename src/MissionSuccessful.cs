/*
 * Detects a finished parking. Once every checkpoint is collected and all four ParkingDetection
 * triggers report check without a game failure, a coroutine fills parkingImage, and losing a
 * trigger or failing resets it. A full bar freezes the car, then either asks Gamehandler for
 * another parking spot (levels above 24) or completes the level. The once flag keeps Update from
 * starting a second coroutine while one runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionSuccessful : MonoBehaviour {

	public ParkingDetection collider1;
	public ParkingDetection collider2;
	public ParkingDetection collider3;
	public ParkingDetection collider4;


	public GameObject car;
	public GameObject game_handler;
	public bool once;
	public GameObject parkingImage;
	public checkPoints checkpointshandler;

	public float speed = 0.5f;
// Handling Level complete

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if (checkpointshandler.currentCheckpoints >= checkpointshandler.checkpoints.Length && !once && collider1.check && collider2.check && collider3.check && collider4.check  && !game_handler.GetComponent<Gamehandler> ().gameFailed) {
			once = true;
			StartCoroutine (WaitForIt ());

		}
	}

	IEnumerator WaitForIt ()
	{
		parkingImage.SetActive (true);
		// fillAmount is clamped to 1, so the loop ends exactly at 1. Each step adds speed (0.5)
		// times the frame's deltaTime and waits 0.2 s.
		for (int i = 0; parkingImage.GetComponent<Image> ().fillAmount != 1; i++) {
			if (!collider1.check || !collider2.check || !collider3.check || !collider4.check || game_handler.GetComponent<Gamehandler> ().gameFailed) {
				parkingImage.SetActive (false);
				once = false;
				parkingImage.GetComponent<Image> ().fillAmount = 0;
				break;
			} else {

				parkingImage.GetComponent<Image> ().fillAmount += speed * Time.deltaTime;
				yield return new WaitForSeconds (0.2f);

			}

		}
		// When respwanParkingPosition chose a new spot, respawnChecker is true. The bar and once
		// are then reset, and collider1.check is cleared so Update cannot restart until that
		// trigger reports again.
		if (parkingImage.GetComponent<Image> ().fillAmount == 1 && game_handler.GetComponent<Gamehandler> ().current_level > 24) {
			once = true;
			car.GetComponent<Rigidbody> ().isKinematic = true;
			parkingImage.SetActive (false);
			game_handler.GetComponent<Gamehandler> ().respwanParkingPosition ();
			if (game_handler.GetComponent<Gamehandler> ().respawnChecker) {
				parkingImage.GetComponent<Image> ().fillAmount = 0;
				once = false;
				collider1.check = false;
			}
		} else if (parkingImage.GetComponent<Image> ().fillAmount == 1) {
			once = true;
			car.GetComponent<Rigidbody> ().isKinematic = true;
			parkingImage.SetActive (false);
			game_handler.GetComponent<Gamehandler> ().levelCompleteHandler ();
		}
	}

}
