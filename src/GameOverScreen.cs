/*
 * Runs the game-over screen. On start it switches to menu music and shows an interstitial ad, then
 * shows the mode's saved score and the run's coins and adds those coins to the saved money. Its
 * buttons restart, go to the menu or open settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreen : MonoBehaviour 
{
	public GameObject mgoGameManager;
	public Text Scoretxt;
	public Text Cointxt;
	// Use this for initialization
	void Start () 
	{
		SoundHandler.Instance.MenuBackGround();
		CGoogleAdsHelper.Instance.ShowBannerAds(false);
		CGoogleAdsHelper.Instance.ShowInterstitialAds();
		// Initialize screen objects
		gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find ("UICamara").GetComponent<Camera>();
		mgoGameManager = GameObject.Find ("Gamemanger");
		Scoretxt.text=PlayerPrefs.GetInt("YourScore"+PlayerPrefs.GetInt("Mode")).ToString();
		Cointxt.text= PlayerPrefs.GetInt("Mycoin").ToString();
 		// Money is credited each time this screen starts, so a run's coins are added once per
 		// game-over screen shown.
 		PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+PlayerPrefs.GetInt("Mycoin"));
	}
	
	public void OnMoseButtonClick (GameObject goButton) 
	{

		string lstrGOName = goButton.name; //UnInstantiated GameObject Name
		
		if(lstrGOName == "Retry")
		{
			// The old game is unloaded before the HUD appears and the new game loads; after that
			// the camera pause flag is cleared.
			Camera.main.transform.position = new Vector3(0,3.03f, -8.48f);
				mgoGameManager.GetComponent<GameManager>().UnloadGame();
				UIHandler.ShowScreen("HUDScreen");
				mgoGameManager.GetComponent<GameManager>().LoadGame();
				Camera.main.GetComponent<CamarFollowing>().mbPause =false;
		}
		else if(lstrGOName=="Menu")
		{
			mgoGameManager.GetComponent<GameManager>().UnloadGame();
			UIHandler.ShowScreen("MenuScreen");
		}
		else if(lstrGOName == "Settings")
		{
			UIHandler.ShowScreen("SettingsScreen");
			PlayerPrefs.SetInt("Back",3);
			// "Back"=1 - Menu Screen
			// "Back"=2 - Pause Screen
			// "Back"=3 - Gameover Screen
		}
		
		
			
		
	
	}
}
