/*
 * Each frame, sets the LaneChanger speed on the same object from the lap number held by LCM. The
 * speed rises by 0.1 per lap, from 2.4 on lap 2 to 3.0 on lap 8.
 */
using UnityEngine;

public class LaneChangeAnimSpeedManager : MonoBehaviour {


	public LapCountManager LCM;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Any lap outside 2 to 8, including lap 1, keeps the current speed, so once past lap 8 the
		// speed stays at 3.
		if (LCM.CurrentLap == 2) {
			gameObject.GetComponent<LaneChanger> ().LaneChangingSpeed = 2.4f;
		} else if (LCM.CurrentLap == 3) {
			gameObject.GetComponent<LaneChanger> ().LaneChangingSpeed = 2.5f;
		} else if (LCM.CurrentLap == 4) {
			gameObject.GetComponent<LaneChanger> ().LaneChangingSpeed = 2.6f;
		} else if (LCM.CurrentLap == 5) {
			gameObject.GetComponent<LaneChanger> ().LaneChangingSpeed = 2.7f;
		} else if (LCM.CurrentLap == 6) {
			gameObject.GetComponent<LaneChanger> ().LaneChangingSpeed = 2.8f;
		} else if (LCM.CurrentLap == 7) {
			gameObject.GetComponent<LaneChanger> ().LaneChangingSpeed = 2.9f;
		} else if (LCM.CurrentLap == 8) {
			gameObject.GetComponent<LaneChanger> ().LaneChangingSpeed = 3f;
		}


	}
}
