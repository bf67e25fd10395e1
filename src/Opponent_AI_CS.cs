/*
 * Moves an opponent car along a waypoint path and keeps it ahead of the player. When the player's
 * waypoint index passes the opponent's, Update stops the mover, jumps it ForwardShiftValue points
 * ahead (wrapping past MaxWayPointNumber) and restarts it. After 1.5 seconds, EnableFollow
 * repaints the visible car, snaps it to the mover and turns ObjectFollowCS back on. Delay blocks
 * further jumps until EnableFollow clears it. The OPPONENT_CAR pref decides which of five car
 * bodies is shown, one second after Start.
 */
using UnityEngine;

public class Opponent_AI_CS : MonoBehaviour {

public iMove Mover;
public hoMove PlayerMover;
public Transform MyMoverTransform;
public int CarLane;
public Transform MyInnerBody;

/// <summary>
/// Taken as the length of the waypoint loop when a jump wraps around.
/// </summary>
public int MaxWayPointNumber = 101;
public int StartingPoint = 20;
private bool Delay;
private bool Delay2; 

public float NormalSpeed = 60f;

public int ForwardShiftValue = 40;
private bool NormalSpeedDelay;

public GameObject OppCar1, OppCar2, OppCar3, OppCar4, OppCar5;

public OppCarColorManagerCS ColManCar1, ColManCar2, ColManCar3, ColManCar4, ColManCar5; 


void Awake()
{
Mover.speed = NormalSpeed;
Mover.currentPoint = StartingPoint;
// CarLane -1, 0 and 1 put the inner body 4.7 units left, centered or right. Any other value leaves
// its position unchanged.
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
// All bodies are hidden right away, and the chosen one appears a second later.
DisableAllCars();
Invoke("ActivateAcquiredCar", 1f);
}

void NormalSpeedBoolFalse()
{
NormalSpeedDelay = false;	
}

void Update () {
// Delay2 stops EnableFollow from being queued every frame while REVIVED_NOW stays 1. EnableFollow
// clears it, so if the pref is still 1 later, it fires again.
if (PlayerPrefs.GetInt("REVIVED_NOW", 0) == 1 && !Delay2)
	{
	Delay2 = true;
	Invoke ("EnableFollow", 0.1f);
	}
// No jump happens once the level failed with reason "Destroyed".
if (PlayerMover.currentPoint > Mover.currentPoint && !Delay && PlayerPrefs.GetString("LEVEL_FAILED_REASON", "No Reason") != "Destroyed")
	{
	Delay = true;
    // ObjectFollowCS stays off from here until EnableFollow turns it on again.
    gameObject.GetComponent<ObjectFollowCS>().enabled = false;
	Mover.Stop();
        // Example with max 101 and shift 40: a player at 70 is past 61, so the new point is 40 -
        // 31 = 9. A player at 50 leaves the opponent's own point increased by 40.
        if(PlayerMover.currentPoint > MaxWayPointNumber - ForwardShiftValue) {
            Mover.currentPoint = ForwardShiftValue - (MaxWayPointNumber - PlayerMover.currentPoint);
        } else {
            Mover.currentPoint += ForwardShiftValue;
        }
        Mover.StartMove();
	Invoke ("EnableFollow",1.5f);
	}
}

private void DisableAllCars()
{
OppCar1.SetActive(false);
OppCar2.SetActive(false);
OppCar3.SetActive(false);
OppCar4.SetActive(false);
OppCar5.SetActive(false);
}

private void ActivateAcquiredCar()
{
// Values 0 (the default) and 1 both show OppCar1. Values outside 0 to 5 leave all five bodies
// hidden.
if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 0) {
	OppCar1.SetActive(true);
	OppCar2.SetActive(false);
	OppCar3.SetActive(false);
	OppCar4.SetActive(false);
	OppCar5.SetActive(false);
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 1) {
	OppCar1.SetActive(true);
	OppCar2.SetActive(false);
	OppCar3.SetActive(false);
	OppCar4.SetActive(false);
	OppCar5.SetActive(false);
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 2) {
	OppCar1.SetActive(false);
	OppCar2.SetActive(true);
	OppCar3.SetActive(false);
	OppCar4.SetActive(false);
	OppCar5.SetActive(false);
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 3) {
	OppCar1.SetActive(false);
	OppCar2.SetActive(false);
	OppCar3.SetActive(true);
	OppCar4.SetActive(false);
	OppCar5.SetActive(false);
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 4) {
	OppCar1.SetActive(false);
	OppCar2.SetActive(false);
	OppCar3.SetActive(false);
	OppCar4.SetActive(true);
	OppCar5.SetActive(false);
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 5) {
	OppCar1.SetActive(false);
	OppCar2.SetActive(false);
	OppCar3.SetActive(false);
	OppCar4.SetActive(false);
	OppCar5.SetActive(true);
}
}

void EnableFollow()
{
// Values 0 and 1 both show OppCar1, so both repaint it.
if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 0 || PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 1) {
ColManCar1.ChooseRandomColor();
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 2) {
ColManCar2.ChooseRandomColor();
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 3) {
ColManCar3.ChooseRandomColor();
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 4) {
ColManCar4.ChooseRandomColor();
} else if (PlayerPrefs.GetInt("OPPONENT_CAR", 0) == 5) {
ColManCar5.ChooseRandomColor();
}
// Snaps to the mover's transform, then resets the lane offset and rotation of the inner body.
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
// Clearing Delay re-arms the jump check in Update.
Delay = false;
Delay2 = false;
}
public void RepositionOpponent()
{
// Resets only the lane offset, not rotation or following.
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
