/*
 * Moves its object between three lanes, one arrow press a step, easing localPosition.x towards
 * lane × 4.7 at 2.3 lanes a second by default.
 */
using UnityEngine;

public class LaneChanger : MonoBehaviour {

	public float LaneChangingSpeed = 2.3f;

	// -1 left, 0 middle, 1 right; lanes sit 4.7 units apart.
	int Lane;

	void Update () {
		if (Input.GetKeyDown (KeyCode.LeftArrow) && Lane > -1) {
			Lane--;
		} else if (Input.GetKeyDown (KeyCode.RightArrow) && Lane < 1) {
			Lane++;
		}

		Vector3 pos = transform.localPosition;
		pos.x = Mathf.MoveTowards (pos.x, Lane * 4.7f, LaneChangingSpeed * 4.7f * Time.deltaTime);
		transform.localPosition = pos;
	}
}
