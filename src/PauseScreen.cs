/*
 * Runs the pause screen, which starts menu music and an interstitial ad when it opens. Its buttons
 * resume, restart, quit to the menu or open settings.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour {

		public GameObject mgoGameManager;
	// Use this for initialization
	void Start () 
	{
		SoundHandler.Instance.MenuBackGround();
		CGoogleAdsHelper.Instance.ShowInterstitialAds();
		gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find ("UICamara").GetComponent<Camera>();
		mgoGameManager = GameObject.Find ("Gamemanger");
	}

	public void OnMoseButtonClick (GameObject goButton) 
	{
		
		string lstrGOName = goButton.name; //UnInstantiated GameObject Name
			SoundHandler.Instance.PlayButtoSound();
		if(lstrGOName == "Retry")
		{	
			
			// The old game is unloaded before the HUD shows and a new one loads; after that the
			// pause flag is cleared.
			Camera.main.transform.position = new Vector3(0,3.03f, -8.48f);
			mgoGameManager.GetComponent<GameManager>().UnloadGame();
			UIHandler.ShowScreen("HUDScreen");
			mgoGameManager.GetComponent<GameManager>().LoadGame();
			Camera.main.GetComponent<CamarFollowing>().mbPause =false;
		}
		else if(lstrGOName == "Settings")
		{
			UIHandler.ShowScreen("SettingsScreen");
			PlayerPrefs.SetInt("Back",2);
			// "Back"=1 - Menu Screen
			// "Back"=2 - Pause Screen
			// "Back"=3 - Gameover Screen
		}
		else if(lstrGOName=="resume")
		{
			
			// Resume only clears the pause flag and brings the HUD back, so the running game is
			// kept.
			Camera.main.GetComponent<CamarFollowing>().mbPause =false;
			UIHandler.ShowScreen("HUDScreen");
		}
		else if(lstrGOName=="Menu")
		{
			mgoGameManager.GetComponent<GameManager>().UnloadGame();
			UIHandler.ShowScreen("MenuScreen");
		}
		
		
		
	}
}
