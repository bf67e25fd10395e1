using UnityEngine;

public class DestroyOnLevelFail : MonoBehaviour {

	public Game_Manager_CS GMCS;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Polled every frame, so GMCS must be assigned before the first Update.
		if(GMCS.Level_Failed_Screen)
		{
			Destroy(gameObject);
		}
	}
}
