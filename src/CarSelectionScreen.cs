/*
 * Handles the car selection buttons, playing the button sound on each click. Play puts the camera
 * back, unloads and reloads the game on the HUD screen and unpauses the camera follow. Back
 * returns to the menu, and Moneybtn opens Purchase. Start points the canvas at UICamara and finds
 * Gamemanger by name.
 */
using UnityEngine;

public class CarSelectionScreen : MonoBehaviour {

	public GameObject mgoGameManager;
	// Use this for initialization
	void Start () 
	{
		SoundHandler.Instance.MenuBackGround();
		gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find ("UICamara").GetComponent<Camera>();
		mgoGameManager = GameObject.Find ("Gamemanger");
	}

	public void OnMoseButtonClick (GameObject goButton) 
	{
		
		string lstrGOName = goButton.name; //UnInstantiated GameObject Name
		SoundHandler.Instance.PlayButtoSound();
		if(lstrGOName == "Play")
		{
			Camera.main.transform.position = new Vector3(0,3.03f, -8.48f);
			mgoGameManager.GetComponent<GameManager>().UnloadGame();
			UIHandler.ShowScreen("HUDScreen");
			mgoGameManager.GetComponent<GameManager>().LoadGame();
			Camera.main.GetComponent<CamarFollowing>().mbPause =false;
		}
		else if(lstrGOName == "Back")
		{
			UIHandler.ShowScreen("MenuScreen");
		}
		else if(lstrGOName =="Moneybtn")
		{
			PlayerPrefs.SetInt("MoneyBack",2);
			UIHandler.ShowScreen("Purchase");
		}
	}
}
