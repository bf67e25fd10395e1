/*
 * Drives the tutorial scene's three exclusive UI states (play, pause, tutorial complete),
 * switching their object groups, matching booleans, the saved IS_PAUSED flag and Time.timeScale
 * together. Start opens in the play state and prepares several ad networks. Update maps Escape to
 * pause and resume and shows scene-load progress. Finishing the tutorial tries to show ads. The
 * load methods store the operation in loading_obj, which Update polls until it is done.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class TutorialManagerNew : MonoBehaviour {

	public SwipeCS_Tutorial SCST;

	public GameObject PlayScreenObjects;
	public GameObject PauseScreenObjects;
	public GameObject TutorialCompleteObjects;


	public bool Play_Screen;
	public bool Pause_Screen;
	public bool Tutorial_Complete_Screen;

	AsyncOperation loading_obj = null;
	public Text LoadingText;
	public GameObject LoadingObjects;
	
	// Use this for initialization
	void Start () {
		ShowPlayScreenObjects ();
		
		
		//For Heyzap Ads
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.Fetch();					//For videos
		Heyzap.HZInterstitialAd.Fetch();			//For Images
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		
		//For chartboost Ads
		Chartboost.cacheInterstitial(CBLocation.HomeScreen);
		
		//For google AdMob Ads
		GameObject.Find("adMob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
		GameObject.Find("adMob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape on the completion screen does nothing, because neither Play_Screen nor
		// Pause_Screen is set then.
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			if(Play_Screen)
			{
				ShowPauseScreenObjects ();
			}
			else if(Pause_Screen)
			{
				ShowPlayScreenObjects ();		
			}
		}


		if (loading_obj != null) {
			if(!loading_obj.isDone){
				// A progress of 0.45 is shown as "45%".
				LoadingText.text = "" + (int)(loading_obj.progress*100) + "%";
			}
			else {
				// Clearing the reference stops the polling once the load finishes.
				loading_obj = null;
				
			}
		}
	
	}
	public void ShowPlayScreenObjects()
	{
		
		// Time scale is chosen in priority order. MOTION_BLUR gives normal speed and SLOW_EFFECT
		// gives half speed. Help steps 1 to 3 freeze time, and any other case runs at normal
		// speed.
		if (PlayerPrefs.GetInt ("MOTION_BLUR", 0) == 1) {
			Time.timeScale = 1;
		} else if (PlayerPrefs.GetInt ("SLOW_EFFECT", 0) == 1) {
			Time.timeScale = 0.5f;
		} else if (SCST.HelpNumber == 1 || SCST.HelpNumber == 2 || SCST.HelpNumber == 3) {
			Time.timeScale = 0.0f;
		} else {
			Time.timeScale = 1f;
		}
		
		
		
		PlayerPrefs.SetInt("IS_PAUSED", 0);
		// Exactly one of the three screen flags is true after each Show method.
		Play_Screen = true;				
		Pause_Screen = false;
		Tutorial_Complete_Screen = false;

		PlayScreenObjects.SetActive (true);
		PauseScreenObjects.SetActive (false);
		TutorialCompleteObjects.SetActive (false);

	}
	
	public void ShowPauseScreenObjects()
	{
		Time.timeScale = 0;
		PlayerPrefs.SetInt("IS_PAUSED", 1);
		Play_Screen = false;				
		Pause_Screen = true;				
		Tutorial_Complete_Screen = false;

		PlayScreenObjects.SetActive (false);
		PauseScreenObjects.SetActive (true);
		TutorialCompleteObjects.SetActive (false);
	}
	public void time0()
	{
		Time.timeScale = 0.0f;
	}

	public void ShowTutorialCompleteObjects()
	{
		Time.timeScale = 1.0f;
		// With a zero delay, time0 runs on a later frame, so time stays at 1 until then and is
		// frozen afterwards.
		Invoke ("time0", 0);
		PlayerPrefs.SetInt("IS_PAUSED", 1);
		Play_Screen = false;				
		Pause_Screen = false;				
		Tutorial_Complete_Screen = true;

		PlayScreenObjects.SetActive (false);
		PauseScreenObjects.SetActive (false);
		TutorialCompleteObjects.SetActive (true);






		//UnityAds Video Function
		if(Advertisement.IsReady())
		{
			Advertisement.Show(); 
		}
		else if(Heyzap.HZVideoAd.IsAvailable()) 		//Heyzap video function
		{
			Heyzap.HZVideoAd.Show();
		}
		else if(Heyzap.HZInterstitialAd.IsAvailable()) 		//Heyzap Image Function
		{
			Heyzap.HZInterstitialAd.Show();
		}
		
		
		
		//Chartboost implemenntation
		if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			// This check is separate from the chain above, so up to two ads can be shown on
			// completion.
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if(AppLovin.HasPreloadedInterstitial()) //applovine implementation
		{
			AppLovin.ShowInterstitial();
		}
	}	
	public void LoadLevelAsyn(string name)
	{
		loading_obj = Application.LoadLevelAsync (name);
		LoadingObjects.active = true;
	}
	
	public void LoadLevelSelectionScene()
	{	
		LoadLevelAsyn("LevelSelection");
	}
	public void LoadTutorialLevel()
	{	
		
		LoadLevelAsyn("Level_Tutorial");
	}
	public void LoadLevel1()
	{	
		// An AdMob interstitial is shown before the level starts loading.
		GameObject.Find("adMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

		LoadLevelAsyn("Level1");
	}

}
