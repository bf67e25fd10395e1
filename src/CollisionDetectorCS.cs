/*
 * Counts opponent hits against the player: each adds HitValue, and lesser hits send OnCrash to the
 * opponent. With the defaults the fourth hit (4 × 50 = 200) wrecks the player: it sets LOW_HEALTH,
 * records Destroyed as the failure reason unless one is set, sends OnPlayerCrash and shows the
 * revive screen 3 seconds later. OnRevive resets the count and both prefs.
 */
using UnityEngine;

public class CollisionDetectorCS : MonoBehaviour {

	public Game_Manager_CS GMCS;

	public int MaxCarHitValue = 200;
	public int CarHitValue = 0;
	public int HitValue = 50;

	void OnCollisionEnter (Collision col) {

		// Once wrecked, further hits do nothing until OnRevive.
		if (col.gameObject.tag == "Opponent" && CarHitValue < MaxCarHitValue) {

			CarHitValue += HitValue;

			if (CarHitValue < MaxCarHitValue) {
				col.gameObject.SendMessage ("OnCrash");
			} else {
				PlayerPrefs.SetInt ("LOW_HEALTH", 1);
				if (PlayerPrefs.GetString ("LEVEL_FAILED_REASON", "No Reason") == "No Reason") {
					PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "Destroyed");
				}
				col.gameObject.SendMessage ("OnPlayerCrash");
				Invoke ("ShowReviveScreen", 3f);
			}
		}
	}

	void ShowReviveScreen () {
		GMCS.ShowReviveObjects ();
	}

	public void OnRevive () {
		CarHitValue = 0;
		PlayerPrefs.SetInt ("LOW_HEALTH", 0);
		PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "No Reason");
	}
}
