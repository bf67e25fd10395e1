using UnityEngine;
using UnityEngine.UI;

public class HealthPercDisp : MonoBehaviour {


	public  Text HealtText;
	
	public CollisionDetectorCS CDCS;

	float temp;
	float temp2;
	float temp3;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Remaining health is the max minus damage taken; e.g. max 200, hit 50 gives 150, shown as
		// "75%".
		temp = CDCS.MaxCarHitValue - CDCS.CarHitValue;
		temp2 = temp / CDCS.MaxCarHitValue * 100;
		temp3 = Mathf.RoundToInt(temp2);
		
		HealtText.text = string.Empty + temp3 + "%";
	}
}
