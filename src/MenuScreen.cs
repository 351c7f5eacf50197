/*
 * Runs the main menu: it resets the main camera, shows the saved money, and spawns a road object
 * that is destroyed along with the menu. Its buttons play a click sound and open car selection,
 * settings or the coin shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScreen : MonoBehaviour {

	public Text Moneytxt;
	public GameObject _mgoRoad;
	GameObject mgoRoad;
	// Use this for initialization
	void Start () 
	{
		gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find ("UICamara").GetComponent<Camera>();
		Camera.main.transform.position = new Vector3(0,3.03f, -8.48f);
		Moneytxt.text=PlayerPrefs.GetInt("Money").ToString();

		CreateRoad();
	}
	
	public void OnMoseButtonClick (GameObject goButton) 
	{
		
		string lstrGOName = goButton.name; //UnInstantiated GameObject Name
		SoundHandler.Instance.PlayButtoSound();
		if(lstrGOName == "Play")
		{
			UIHandler.ShowScreen("CarSelection");
		}
		else if(lstrGOName == "Settings")
		{
			UIHandler.ShowScreen("SettingsScreen");
			PlayerPrefs.SetInt("Back",1);
			// "Back"=1 - Menu Screen
			// "Back"=2 - Pause Screen
			// "Back"=3 - Gameover Screen
		}
		else if(lstrGOName == "Leaderboard")
		{
		}
		else if(lstrGOName =="Moneybtn")
				{
					// Setting MoneyBack to 1 makes the shop's Back button return to this menu
					// instead of car selection.
					PlayerPrefs.SetInt("MoneyBack",1);
					UIHandler.ShowScreen("Purchase");
				}
	}

	void CreateRoad()
	{

				mgoRoad = (GameObject) Instantiate(_mgoRoad);

		
	}

	void OnDestroy()
	{
		if(mgoRoad!=null)
		{
			Destroy(mgoRoad);
		}
	}

}
