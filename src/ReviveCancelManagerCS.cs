/*
 * Runs the revive prompt. When the countdown image empties, the level-failed screen is shown. A
 * revive click spends one stored revive, calls CDCS.OnRevive, raises REVIVED_NOW for a quarter
 * second and returns to play. With no revives left, it opens RevInappdialog instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviveCancelManagerCS : MonoBehaviour 
{
	public Game_Manager_CS GMCS;
	public CollisionDetectorCS CDCS;
	public Image MyImage;
	public Animator MyAnimator;
	string Status="No Value";
	public GameObject RevInappdialog;
	void Start () 
	{
		// Clears REVIVED_NOW so it always starts at zero.
		PlayerPrefs.SetInt("REVIVED_NOW", 0);
	}
	

	void Update () 
	{
		
		// This runs on every frame while the image stays empty, so ShowLevelFailedObjects is
		// called again each frame.
		if (MyImage.fillAmount <= 0f)
		{
		    	CancelRevive ();
				print ("cancel revive");
		}

		// The animator uses unscaled time while RevInappdialog is hidden, so it keeps moving even
		// if game time is paused.
		if (!RevInappdialog.activeInHierarchy) 
		{
			MyAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
		}else if (RevInappdialog.activeInHierarchy) 
		{
			MyAnimator.updateMode = AnimatorUpdateMode.Normal;
		}

		

	}
	 public void CancelRevive()
	{
		
		GMCS.ShowLevelFailedObjects ();
	}
	void OnGUIs()
	{
		
		GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.3f, 200, 40), "Status :"+Status);

	}
	public void OnReviveButtonClicked()
	{
		// A missing REVIVE_PICKUP_NUMBERS key reads as 0, which sends the click to the dialog.
		if (PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS") >0) 
		{
			Status = "On REvive Button Clicked";
			Debug.Log ("dsss");
			CDCS.OnRevive ();
			PlayerPrefs.SetInt ("REVIVED_NOW", 1);
			// REVIVED_NOW stays at 1 for only 0.25 seconds after a revive.
			Invoke ("DisableRevivePref", 0.25f);
			PlayerPrefs.SetInt ("REVIVE_PICKUP_NUMBERS", PlayerPrefs.GetInt ("REVIVE_PICKUP_NUMBERS") - 1);
			GMCS.ShowPlayScreenObjects ();

		} else 
		{

			EnableRevInappdialog ();

		}

	

	
	}

	void DisableRevivePref()
	{
		PlayerPrefs.SetInt("REVIVED_NOW", 0);
	}
	public void EnableRevInappdialog()
	{
		RevInappdialog.SetActive (true);
	}
	public void DisableRevInappdialog()
	{
		RevInappdialog.SetActive (false);
	}
}
