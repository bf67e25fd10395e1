/*
 * Counts arrow presses while TMN reports the play screen, refreshing that screen on each one; the
 * press that takes HelpNumber past 3 schedules CompleteTutorial after CompleteDelay seconds.
 */
using UnityEngine;

public class SwipeCS_Tutorial : MonoBehaviour {

	public TutorialManagerNew TMN;

	// Help steps 1 to 3 each wait for a swipe.
	public int HelpNumber = 1;
	public float CompleteDelay = 5;

	void Update () {
		if (TMN.Play_Screen && HelpNumber >= 1 && HelpNumber <= 3) {
			if (Input.GetKeyDown (KeyCode.LeftArrow) || Input.GetKeyDown (KeyCode.RightArrow)) {
				HelpNumber++;
				TMN.ShowPlayScreenObjects ();
				if (HelpNumber > 3) {
					Invoke ("CompleteTutorial", CompleteDelay);
				}
			}
		}
	}

	void CompleteTutorial () {
		TMN.ShowTutorialCompleteObjects ();
	}
}
