/*
 * Sets up the app once at scene start by writing default preferences, locking the frame rate at
 * 60, keeping the screen awake and spawning the sound handler. It then starts and stops a run by
 * creating and destroying the gameplay handler prefab, and shows or hides the Image components of
 * the control panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public GameObject _goGameplayHandler;
	public GameObject _goSoundHandler;
	private GameObject mgoGamplayHandler;
	private GameObject mgoSoundHandler;
	public GameObject Controls;
	// Use this for initialization
    void Awake(){
	
		SetAllplayerpref();
		Application.targetFrameRate=60;
		// -1 is the value of SleepTimeout.NeverSleep, which stops the screen from dimming during
		// play.
		Screen.sleepTimeout=-1;
		mgoSoundHandler=Instantiate(_goSoundHandler);
		hidecontrols();
		
		
}
	public void LoadGame(){
		
		
		mgoGamplayHandler=Instantiate(_goGameplayHandler);
	}

	public void UnloadGame(){
		if(mgoGamplayHandler!=null){
		Destroy(mgoGamplayHandler);
		mgoGamplayHandler=null;
		}
	}
	
	public void setcontrolmode(){
		
		// Only direct children are visited; a child without an Image is skipped.
		foreach (Transform child in Controls.transform) {
		if(child.GetComponent<Image>()){
	     child.GetComponent<Image>().enabled=true;
		}
    }
	}

public void hidecontrols(){
	
	if(Controls.gameObject!=null){
		foreach (Transform child in Controls.transform) {
		if(child.GetComponent<Image>()){
		
			child.GetComponent<Image>().enabled=false;
			}
		}
    }
}
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)){
			Application.Quit();
			
		}

	}

	/// <summary>
	/// Existing keys are written back unchanged and only missing ones get defaults; Mode defaults
	/// to 2, which is the mode where the x &lt; 0 rules in Carmove apply.
	/// </summary>
	private void SetAllplayerpref()
	{
		if (PlayerPrefs.HasKey("Sound"))
			PlayerPrefs.SetInt("Sound", PlayerPrefs.GetInt("Sound"));
		else
			PlayerPrefs.SetInt("Sound", 1);
		
		if (PlayerPrefs.HasKey("Music"))
			PlayerPrefs.SetInt("Music", PlayerPrefs.GetInt("Music", 1));
		else
			PlayerPrefs.SetInt("Music", 1);
		
		if (PlayerPrefs.HasKey("Control"))
			PlayerPrefs.SetInt("Control", PlayerPrefs.GetInt("Control"));
		else
			PlayerPrefs.SetInt("Control", 1);
		
		if (PlayerPrefs.HasKey("Mode"))
			PlayerPrefs.SetInt("Mode", PlayerPrefs.GetInt("Mode"));
		else
			PlayerPrefs.SetInt("Mode", 2);
	}
}
