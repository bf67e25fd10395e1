/*
 * Each frame eases its object towards Target's position and copies Target's rotation outright.
 */
using UnityEngine;

public class ObjectFollowCS : MonoBehaviour {

	public Transform Target;
	public float FollowSpeed = 10;

	void Update () {
		transform.position = Vector3.Lerp (transform.position, Target.position, Time.deltaTime * FollowSpeed);
		transform.rotation = Target.rotation;
	}
}
