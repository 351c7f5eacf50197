/*
 * Toggles the sound and music settings and returns to the screen recorded in the Back PlayerPref.
 * After every click, ShowSettings rewrites both labels. A Music toggle also calls MenuBackGround,
 * so the music starts or stops at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen : MonoBehaviour {

	public Text Soundtxt;
	public Text Musictxt;
	// Use this for initialization
	void Start () 
	{
		SoundHandler.Instance.MenuBackGround();
		gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find ("UICamara").GetComponent<Camera>();
		ShowSettings();
	}

	public void OnMoseButtonClick (GameObject goButton) 
	{
		
		string lstrGOName = goButton.name; //UnInstantiated GameObject Name
		SoundHandler.Instance.PlayButtoSound();
		if(lstrGOName == "Sound")
		{
			// Taking 1 minus the value flips 0 and 1. An unset key reads 0, so the first click
			// turns sound on.
			PlayerPrefs.SetInt("Sound",1-PlayerPrefs.GetInt("Sound"));
		}
		else if(lstrGOName == "Music")
		{
			PlayerPrefs.SetInt("Music",1-PlayerPrefs.GetInt("Music"));
			SoundHandler.Instance.MenuBackGround();
		}
		else if(lstrGOName == "Back")
		{
			// "Back"=1 - Menu Screen
			// "Back"=2 - Pause Screen
			// "Back"=3 - Gameover Screen
			if(PlayerPrefs.GetInt("Back")==1)
			{
				UIHandler.ShowScreen("MenuScreen");
			}
			else if(PlayerPrefs.GetInt("Back")==2)
			{
				UIHandler.ShowScreen("PauseScreen");
			}
			else if(PlayerPrefs.GetInt("Back")==3)
			{
				UIHandler.ShowScreen("GameOverScreen");
			}
		}
		ShowSettings();
	}

	void ShowSettings()
	{
		Soundtxt.text = PlayerPrefs.GetInt("Sound")==1 ? "On" : "Off";
		Musictxt.text = PlayerPrefs.GetInt("Music")==1 ? "On" : "Off";
	}
}
