/*
 * A variant of the waypoint opponent that also reacts to what lies ahead. On each unpaused frame
 * it casts a forward ray: hitting an "Opponent" slows it by 10 for five seconds, and hitting the
 * "Player" fires its weapon. When the player reaches exactly one point past it, ShiftForward jumps
 * it ahead with the same wrap as Opponent_AI_CS, except near the end of the final lap. It shows
 * one of two bodies at random instead of reading a pref.
 */
using UnityEngine;

public class Opponent_AI_New : MonoBehaviour {

public iMove Mover;
public hoMove PlayerMover;
public Transform MyMoverTransform;
public int CarLane;
public Transform MyInnerBody;
public WeaponController weaponController;

public int MaxWayPointNumber = 101;
public int StartingPoint = 20;
private bool Delay;
private bool Delay2; 

public float NormalSpeed = 60f;

public int ForwardShiftValue = 40;
/// <summary>
/// During the final lap, shifting stops once the player is at or past MaxWayPointNumber minus this
/// value.
/// </summary>
public int ShiftingStopThreshold = 40;
private bool NormalSpeedDelay;

public GameObject OppCar1, OppCar2;
public GameObject raycastObject;
private float SlowSpeed;
/// <summary>
/// While true, no ray is cast. RestoreSpeed clears it.
/// </summary>
private bool CheckingDelay;

void Awake()
{
Mover.speed = NormalSpeed;
Mover.currentPoint = StartingPoint;
ChooseRandomColor();
switch (CarLane)
	{
	case -1:
	MyInnerBody.localPosition = new Vector3 (-4.7f, 0, 0);
		break;
	case 0:
	MyInnerBody.localPosition = new Vector3 (0, 0, 0);
		break;
	case 1:
	MyInnerBody.localPosition = new Vector3 (4.7f, 0, 0);
		break;
	}
}

void Start () {
DisableAllCars();
Invoke("ActivateAcquiredCar", 1f);
// Computed once here, so later changes to NormalSpeed don't update it. The default 60 gives 50.
SlowSpeed = NormalSpeed - 10f;
}

void NormalSpeedBoolFalse()
{
NormalSpeedDelay = false;	
}

public void IncreaseShiftValue()
{
// Each call widens later jumps by one waypoint.
ForwardShiftValue = ForwardShiftValue + 1;
}


void ShiftForward()
{
print ("Shifting Forward!");
Delay = true;
gameObject.GetComponent<ObjectFollowCS>().enabled = false;
Mover.Stop();
        // Same wrap as in Opponent_AI_CS. For example, with max 101, shift 40 and the player at 90,
        // the new point is 40 - 11 = 29.
        if(PlayerMover.currentPoint > MaxWayPointNumber - ForwardShiftValue) {
            Mover.currentPoint = ForwardShiftValue - (MaxWayPointNumber - PlayerMover.currentPoint);
        } else {
            Mover.currentPoint += ForwardShiftValue;
        }
        Mover.StartMove();
Invoke ("EnableFollow",1.5f);
Invoke ("ChooseRandomColor", 1.5f);
}

void RestoreSpeed()
{
// Runs five seconds after a slowdown, restoring speed and re-arming the ray check.
Mover.ChangeSpeed(NormalSpeed);
CheckingDelay = false;
}


void Update () {
if (PlayerPrefs.GetInt("REVIVED_NOW", 0) == 1 && !Delay2)
	{
	Delay2 = true;
	Invoke ("EnableFollow", 0.1f);
	}

RaycastHit hit;
// A timeScale of 0 means paused, so no ray is cast.
if (Time.timeScale != 0)
	{
	// The ray starts 2 units above raycastObject and reaches 25 units. Because CheckingDelay skips
	// the cast entirely, the weapon also cannot fire during a slowdown.
	if(!CheckingDelay && Physics.Raycast(raycastObject.transform.position + new Vector3 (0f, 2f, 0f), raycastObject.transform.forward, out hit, 25f))
		{
		if(hit.collider.gameObject.tag == "Opponent"){
		Mover.ChangeSpeed(SlowSpeed);
		CheckingDelay = true;
		Invoke("RestoreSpeed", 5f);
		}
		// LaunchWeapon may be called on every frame the ray hits the player while the weapon's
		// parent is active.
		if(hit.collider.gameObject.tag == "Player" && weaponController.transform.parent.gameObject.activeSelf )
			{
			weaponController.LaunchWeapon();
			}
		}
	}
// Checked before the shift branch, so it overrides it. With max 101 and threshold 40 on the final
// lap, no shift happens from player point 61 on.
if(PlayerMover.currentPoint >= MaxWayPointNumber - ShiftingStopThreshold && PlayerPrefs.GetInt("FINAL_LAP", 0) == 1)
	{
	print ("Stop Shifting");
	}
else if (PlayerMover.currentPoint == Mover.currentPoint + 1 && !Delay && PlayerPrefs.GetString("LEVEL_FAILED_REASON", "No Reason") != "Destroyed")
	{
	// A zero-delay Invoke runs ShiftForward on a later frame, not at once, so Delay is set now to
	// keep the next frame from queuing a second shift.
	Delay = true;
	Invoke ("ShiftForward", 0);
	}
}

private void DisableAllCars()
{
OppCar1.SetActive(false);
OppCar2.SetActive(false);
}

private void ActivateAcquiredCar()
{
     // Range(0,6) yields 0 to 5: 0 to 2 show OppCar1 and 3 to 5 show OppCar2, so each has an even
     // chance.
     switch (Random.Range(0,6))
            {
            case 0 :
                OppCar1.SetActive(true);
                OppCar2.SetActive(false);
            break;
            case 1 :
                OppCar1.SetActive(true);
                OppCar2.SetActive(false);
            break;
            case 2 :
                OppCar1.SetActive(true);
                OppCar2.SetActive(false);
            break;
            case 3 :
                OppCar1.SetActive(false);
                OppCar2.SetActive(true);
            break;
            case 4 :
                OppCar1.SetActive(false);
                OppCar2.SetActive(true);
            break;
            case 5 :
                OppCar1.SetActive(false);
                OppCar2.SetActive(true);
            break;
            }
}

void ChooseRandomColor()
{
if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 0) {
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 1) {
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 2) {
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 3) {
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 4) {
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 5) {
}
}

void EnableFollow()
{
// Same re-snap as Opponent_AI_CS, but without repainting.
transform.position = MyMoverTransform.position;
switch (CarLane)
	{
	case -1:
	MyInnerBody.localPosition = new Vector3 (-4.7f, 0, 0);
		break;
	case 0:
	MyInnerBody.localPosition = new Vector3 (0, 0, 0);
		break;
	case 1:
	MyInnerBody.localPosition = new Vector3 (4.7f, 0, 0);
		break;
	}

MyInnerBody.localEulerAngles = new Vector3 (0, 0, 0);
gameObject.GetComponent<ObjectFollowCS>().enabled = true;
// Clearing Delay lets Update schedule the next shift.
Delay = false;
Delay2 = false;
}
public void RepositionOpponent()
{
switch (CarLane)
	{
	case -1:
	MyInnerBody.localPosition = new Vector3 (-4.7f, 0, 0);
		break;
	case 0:
	MyInnerBody.localPosition = new Vector3 (0, 0, 0);
		break;
	case 1:
	MyInnerBody.localPosition = new Vector3 (4.7f, 0, 0);
		break;
	}
}
}
