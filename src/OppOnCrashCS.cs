/*
 * Drives an opponent car's reaction to crashes. OnCrash picks one of six offset pairs from the
 * parent AI's lane and sets FirstHitImpact. Update then drifts the local position and rotation by
 * that offset each frame until HitImpactFalse, 1.5 seconds later, snaps the car back to the pose
 * saved in Start. OnPlayerCrash instead hands the car to physics by disabling ParentMover and
 * pushing the Rigidbody. OnReviveOPP undoes that once Update sees the REVIVED_NOW preference set
 * to 1.
 */
using UnityEngine;

public class OppOnCrashCS : MonoBehaviour {

	public Opponent_AI_CS ParentAI;
	public ObjectFollowCS ParentMover;

	public bool FirstHitImpact;

	int CrashNumber;
	
	Vector3 OrignalPosition;
	Vector3 OrignalRotation;

	/// <summary>
	/// Stops Update from scheduling a second OnReviveOPP while one is pending. OnReviveOPP clears
	/// it, so while REVIVED_NOW stays 1 a revive is queued again about every 0.1 seconds.
	/// </summary>
	bool Delay;
	
	//------------------------------------

	Vector3 CrashPosition1 = new Vector3 (7, 2, 10);
	/// <summary>
	/// Each numbered position and rotation pair is the local offset Update uses for one
	/// CrashNumber. Pairs 1 and 2 push toward +x or -x and forward; pairs 3 to 6 push backward with
	/// varied tilt.
	/// </summary>
	Vector3 CrashRotation1 = new Vector3 (20, 20, 20);

	Vector3 CrashPosition2 = new Vector3 (-7, 2, 10);
	Vector3 CrashRotation2 = new Vector3 (20, 20, 20);

	Vector3 CrashPosition3 = new Vector3 (3, 5, -5);
	Vector3 CrashRotation3 = new Vector3 (-20, 20, 20);

	Vector3 CrashPosition4 = new Vector3 (-3, 5, -5);
	Vector3 CrashRotation4 = new Vector3 (20, 20, 20);

	Vector3 CrashPosition5 = new Vector3 (3, 2, -5);
	Vector3 CrashRotation5 = new Vector3 (40, 10, -40);

	Vector3 CrashPosition6 = new Vector3 (-3, 2, -5);
	Vector3 CrashRotation6 = new Vector3 (40, 10, 40);

	//--------------------

	void Start () {
	
		OrignalPosition = transform.localPosition;
		OrignalRotation = transform.localEulerAngles;

		HitImpactFalse();

	}
	
	void Update () {
	
		if (PlayerPrefs.GetInt ("REVIVED_NOW", 0) == 1 && !Delay) {

			print ("Revived");

			Delay = true;

			Invoke("OnReviveOPP", 0.1f);
		}

		if (FirstHitImpact) {

			if (CrashNumber == 1) {

				// Lerp toward the current value plus the offset, with t = deltaTime * 3, moves by
				// offset * 3 * deltaTime each frame, about three times the offset per second. For
				// CrashPosition1 at 60 fps that is roughly (0.35, 0.1, 0.5) per frame, or about
				// (31.5, 9, 45) over the 1.5 seconds before HitImpactFalse resets it.
				transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition1, Time.deltaTime * 3);
				transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation1, Time.deltaTime * 3);
	
			} else if (CrashNumber == 2) {
			
				transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition2, Time.deltaTime * 3);
				transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation2, Time.deltaTime * 3);

			} else if (CrashNumber == 3) {
			
				transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition3, Time.deltaTime * 3);
				transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation3, Time.deltaTime * 3);

			} else if (CrashNumber == 4) {
			
				transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition4, Time.deltaTime * 3);
				transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation4, Time.deltaTime * 3);

			} else if (CrashNumber == 5) {
			
				transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition5, Time.deltaTime * 3);
				transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation5, Time.deltaTime * 3);

			} else if (CrashNumber == 6) {
			
				transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + CrashPosition6, Time.deltaTime * 3);
				transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, transform.localEulerAngles + CrashRotation6, Time.deltaTime * 3);

			}

		}



	}


	/// <summary>
	/// Restores the local pose captured in Start and stops the drift. It is called from Start and
	/// by the Invoke in OnCrash.
	/// </summary>
	void HitImpactFalse () {
	
		transform.localPosition = OrignalPosition;
		transform.localEulerAngles = OrignalRotation;

		FirstHitImpact = false;
	}

	public void OnPlayerCrash () {
		
		print ("Play Player Crash Anim");

		ParentMover.enabled = false;

		// The second assignment replaces the first, so the car ends with only its Y position
		// frozen and can move and rotate freely otherwise.
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY;

		GetComponent<Rigidbody> ().mass = 200;
	
		// Yields 1 or 2 with equal chance, deciding whether the sideways push goes to the car's
		// right or its left.
		switch (Random.Range (1, 3)) {
		
		case 1:
		
			GetComponent<Rigidbody>().AddForce (transform.forward * 100000);
			GetComponent<Rigidbody> ().AddForce (transform.right * 50000);
			

			break;

		case 2:
			
			GetComponent<Rigidbody> ().AddForce (transform.forward * 100000);
			GetComponent<Rigidbody> ().AddForce (-transform.right * 50000);
			

			break;

		}
	}

	public void OnReviveOPP () {
		
		Delay = false;

		ParentMover.enabled = true;

		// Freezing every axis and using a tiny mass returns the car to being moved only by
		// ParentMover.
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		GetComponent<Rigidbody> ().mass = 0.01f;
	}

	public void OnCrash () {

		// Lanes -1 and 1 pick the sideways drifts 2 and 1. Lane 0 picks one of the backward drifts
		// 3 to 6 at random. Any other lane keeps the previous CrashNumber.
		if (ParentAI.CarLane == -1) {

			CrashNumber = 2;

		} else if (ParentAI.CarLane == 0) {

			switch (Random.Range (1, 5)) {

			case 1:

				CrashNumber = 3;

				break;

			case 2:

				CrashNumber = 4;


				break;

			case 3:

				CrashNumber = 5;


				break;

			case 4:

				CrashNumber = 6;

				break;

			}

		} else if (ParentAI.CarLane == 1) {

			CrashNumber = 1;


		}

		FirstHitImpact = true;

		Invoke ("HitImpactFalse", 1.5f);

	}

	/// <summary>
	/// Pushes the given body with a unit force pointing from this car toward it, applied at this
	/// car's position.
	/// </summary>
	void ApplyForce(Rigidbody body){
		Vector3 dir = body.transform.position - transform.position;
		body.AddForceAtPosition(dir.normalized, transform.position);
	}
}
