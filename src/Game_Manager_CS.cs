/*
 * Switches between three screens: each Show method turns exactly one of the play, revive and
 * level-failed objects on and the other two off, mirrors that in the three bools, and sets
 * timeScale to 1 for play and 0 otherwise, with IS_PAUSED at 0 or 1 to match. Start resets
 * LEVEL_FAILED_REASON and opens the play screen, so all three screen references must be set before
 * the first frame.
 */
using UnityEngine;

public class Game_Manager_CS : MonoBehaviour {

	public GameObject PlayScreenObjects;
	public GameObject ReviveObjects;
	public GameObject LevelFailedObjects;

	public GameObject explosion;

	public bool Play_Screen;
	public bool Revive_Screen;
	public bool Level_Failed_Screen;

	void Start () {
		PlayerPrefs.SetString("LEVEL_FAILED_REASON", "No Reason");
		ShowPlayScreenObjects ();
	}

	public void ShowPlayScreenObjects()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetInt("IS_PAUSED", 0);
		Play_Screen = true;
		Revive_Screen = false;
		Level_Failed_Screen = false;

		PlayScreenObjects.SetActive (true);
		ReviveObjects.SetActive (false);
		LevelFailedObjects.SetActive (false);
	}

	public void ShowReviveObjects()
	{
		Time.timeScale = 0;
		PlayerPrefs.SetInt("IS_PAUSED", 1);
		Play_Screen = false;
		Revive_Screen = true;
		Level_Failed_Screen = false;

		PlayScreenObjects.SetActive (false);
		ReviveObjects.SetActive (true);
		LevelFailedObjects.SetActive (false);
	}

	public void ShowLevelFailedObjects()
	{
		Time.timeScale = 0;
		PlayerPrefs.SetInt("IS_PAUSED", 1);
		Play_Screen = false;
		Revive_Screen = false;
		Level_Failed_Screen = true;

		PlayScreenObjects.SetActive (false);
		ReviveObjects.SetActive (false);
		LevelFailedObjects.SetActive (true);
	}
}
