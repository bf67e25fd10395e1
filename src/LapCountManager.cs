using UnityEngine;

public class LapCountManager : MonoBehaviour {

	public hoMove PlayerMover;
	public int TotalLaps = 3;
	public int CurrentLap = 1;

	int LastPoint;

	void Start () {
		PlayerPrefs.SetInt ("FINAL_LAP", 0);
		PlayerPrefs.SetInt ("RACE_COMPLETED", 0);
		LastPoint = PlayerMover.currentPoint;
	}

	void Update () {

		// The mover jumps back to waypoint 0 at the end of the loop, so a drop in its point is a lap.
		if (PlayerMover.currentPoint < LastPoint) {
			CurrentLap++;
			if (CurrentLap == TotalLaps) {
				PlayerPrefs.SetInt ("FINAL_LAP", 1);
			} else if (CurrentLap > TotalLaps) {
				PlayerPrefs.SetInt ("RACE_COMPLETED", 1);
			}
		}
		LastPoint = PlayerMover.currentPoint;
	}
}
