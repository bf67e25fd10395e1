/*
 * Each frame, plays the beep at MaxVolume during play, and at MinVolume when IS_PAUSED is nonzero
 * or time is stopped.
 */
using UnityEngine;

public class LowHealthBeepManager : MonoBehaviour {

	public AudioSource MyAudio;
	public float MinVolume,MaxVolume=1;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("IS_PAUSED", 0) == 0 && Time.timeScale != 0) {
			MyAudio.volume = MaxVolume;
		}

		else
		{
			MyAudio.volume = MinVolume;
		}
	
	}
}
