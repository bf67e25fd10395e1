/*
 * Hides its own game object DeactivationTime seconds after each enable, using a delayed Invoke.
 */
using UnityEngine;

public class InappHandManager : MonoBehaviour {

	
	public float DeactivationTime = 3;

	void OnEnable () {
		Invoke ("DisableMe",DeactivationTime);
	}
	
	void DisableMe () {
		gameObject.SetActive (false);


	}
	
}
