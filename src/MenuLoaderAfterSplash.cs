/*
 * LoadingDelay seconds after Start, loads the scene named by SceneName using
 * Application.LoadLevel.
 */
using UnityEngine;

public class MenuLoaderAfterSplash : MonoBehaviour {

	public string SceneName  ="Enter Scene Name Here!";
	public float LoadingDelay = 1;
	// Use this for initialization
	void Start () 
	{
		Invoke ("LM",LoadingDelay);		
	}
	void LM()
	{
		Application.LoadLevel (SceneName);
	}

}
