using UnityEngine;

public class DestroyOnFuelEndedCS : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Checked every frame; an unset key reads "No Reason", keeping the object.
		if(PlayerPrefs.GetString("LEVEL_FAILED_REASON","No Reason") == "Fuel Ended")
		{
			Destroy(gameObject);
		}
	}
}
