/*
 * Drains the fuel gauge, which is the fill amount of the Image on this same GameObject, while no
 * tutorial is showing, and prints it as a whole percent each frame. Setting REFILL adds one tenth
 * of a tank on the next frame and then clears itself. Once the gauge is empty, a fail reason is
 * stored and, three seconds later, GMCS is asked for either the revive screen or the level-failed
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerFuelManagerCS : MonoBehaviour 
{
	public RectTransform FuelBarImg;
	public float FuelConsumtionSpeed=0.05f;
	/// <summary>
	/// Makes sure the empty-tank handling runs only once, even though Update keeps seeing an empty
	/// gauge.
	/// </summary>
	bool Once;
	public bool REFILL;
	public Game_Manager_CS GMCS;
	public Text FuelPercText;
	void Start () 
	{

	}
	

	void Update () 
	{
		FuelPercText.text= string.Empty + (int)(this.gameObject.GetComponent<Image>().fillAmount * 100) +"%";
		if (!REFILL) 
		{
			// Checks for a tiny positive value rather than zero, so a leftover fraction still
			// counts as fuel.
			if (this.gameObject.GetComponent<Image>().fillAmount >= 0.000001f) 
			{

				// A nonzero Showing_TUTORAIL pref freezes the gauge without counting as empty.
				if (PlayerPrefs.GetInt("Showing_TUTORAIL", 0) == 0)
				{
					this.gameObject.GetComponent<Image>().fillAmount -= FuelConsumtionSpeed * Time.deltaTime;
				}
			}
			else 
			{
				if (Once == false) 
				{
					Once = true;
					print ("Fuel Ended GameOver");
					// The three-second delay lets play continue before the fail screens appear.
					Invoke ("ShowLevelFailBox", 3f);

					if (PlayerPrefs.GetString("LEVEL_FAILED_REASON", "No Reason")=="No Reason") {
						PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "Fuel Ended");
					}

				}

			}
		}
		else 
		{
			// REFILL is cleared first, so each true setting gives exactly one top-up. For example,
			// 0.85 becomes 0.95, and 0.95 becomes 1.
			REFILL = false;
			if (this.gameObject.GetComponent<Image>().fillAmount <= 0.9f)
			{
				this.gameObject.GetComponent<Image>().fillAmount += 0.1f;
			} 
			else if (this.gameObject.GetComponent<Image>().fillAmount <= 1f && this.gameObject.GetComponent<Image>().fillAmount >0.9f)
			{
				this.gameObject.GetComponent<Image>().fillAmount=1f;
			}
		}
	}
	void ShowLevelFailBox()
	{

		// If the race is already completed, no fail or revive screen is shown.
		if (PlayerPrefs.GetInt ("RACE_COMPLETED",0) != 1)
			
		{
			// The revive screen is offered only when a rewarded video ad is ready.
			if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
			{
				GMCS.ShowReviveObjects ();
			}
			else
			{
				GMCS.ShowLevelFailedObjects ();
			}

			if (PlayerPrefs.GetString("LEVEL_FAILED_REASON", "No Reason")=="No Reason") {
				PlayerPrefs.SetString ("LEVEL_FAILED_REASON", "Fuel Ended");
			}
		}
	}
}
