using UnityEngine;
using UnityEngine.UI;

public class DisplaySpeedCS : MonoBehaviour {
	
	public hoMove ParentIMove;
	public Text MyText;
	public float Mutiplier = 2;
	private float temp;
	
	// Use this for initialization
	void Start () {
	
		temp = 150;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The cap tests the shown value, speed times Mutiplier; below it the value truncates, 2 ×
		// 120.7 gives "241MPH".
		if(Mutiplier * ParentIMove.speed > 380)
		{
			MyText.text = "380MPH";
		}
		else
		{
			MyText.text = (int)(Mutiplier * ParentIMove.speed) + "MPH";
		}
	}
}
