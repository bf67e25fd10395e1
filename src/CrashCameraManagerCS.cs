/*
 * Puts this object at a fixed world position every time it is enabled.
 */
using UnityEngine;

public class CrashCameraManagerCS : MonoBehaviour {
	
	/// <summary>
	/// Copied to transform.position on each enable.
	/// </summary>
	public Vector3 Position;
	
	void OnEnable(){
			transform.position = Position;
		}
}
