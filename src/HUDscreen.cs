/*
 * Shows live speed, distance and score from the player car during a run, and offers a pause
 * button. On start it sets the control mode and links the player after 0.2 seconds, and it hides
 * the controls when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDscreen : MonoBehaviour
{
	GameObject Mgogamemanger;
	GameObject mgoplayer;
	public Text Txdistance;
	public Text Myscore;
	public Text Speed;
	float speed;

	// Use this for initialization
	void Start ()
	{
		SoundHandler.Instance.PLayBackGroundSound();


		Mgogamemanger =GameObject.Find ("Gamemanger");
		Mgogamemanger.GetComponent<GameManager> ().setcontrolmode ();
		gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find ("UICamara").GetComponent<Camera>();
		
		Debug.Log("HUD  start"+PlayerPrefs.GetInt("Control"));

		Invoke("FindPlayer",0.2f);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(mgoplayer != null)
		{
		// The shown speed is the car's speed times 4, so 25 reads as "100 km/hr". Nothing updates
		// until FindPlayer has set mgoplayer.
		speed =mgoplayer.GetComponent<Carmove>()._fCarSpeed * 4;
		Speed.text = speed.ToString("0")+" km/hr";
		Txdistance.text =mgoplayer.GetComponent<Carmove>().Distance.ToString("0.0")+ "km";
		Myscore.text =mgoplayer.GetComponent<Carmove>().Score.ToString("0");
		}

	}
	public void OnMoseButtonClick(GameObject goButton)
	{
		
		string lstrGOName = goButton.name; //UnInstantiated GameObject Name
		if(lstrGOName == "Pause")
		{
			UIHandler.ShowScreen("PauseScreen");
			Camera.main.GetComponent<CamarFollowing>().mbPause = true;
		}

	}

	void OnDestroy()
	{
		if(Mgogamemanger!=null)
		{
			Mgogamemanger.GetComponent<GameManager>().hidecontrols();
		}
	}

	void FindPlayer()
	{
		Debug.Log("Changed control");
			mgoplayer = GameObject.FindWithTag("Player");
			// Once the car is found, it is told to set up its control objects.
			mgoplayer.GetComponent<Carmove>().COntrollGameobj();
	}

}
