/*
 * Drives the player car: each unpaused frame it reads taps on the on-screen pedal and horn objects
 * through the HUD camera, sets the brake lights, and moves the car forward at _fCarSpeed while the
 * horizontal axis shifts it sideways. Score grows with speed once the shown speed passes 50, plus
 * an escalating bonus while NearPass reports a near miss. Collisions with obstacles or the chase
 * car either end the run or drop the speed and blink the body. COntrollGameobj must run before
 * input is read, because SpeedControl uses the spawned control objects directly.
 */
using UnityEngine;
using System.Collections;

public class Carmove : MonoBehaviour {
	//controll Gameobject
	public GameObject _goBrake;
	public GameObject _goAccelarator;
	public GameObject _goHorn;
	public GameObject goBrakelight1;
	public GameObject goBrakelight2;
	public GameObject _goheadlight1;
	public GameObject _goheadlight2;
	public GameObject _goSmockTrail1;
	public GameObject _goSmockTrail2;
	private GameObject  mgoBrake;
	private GameObject  mgoAccelarator;
	private GameObject  mgoHorn;
	public GameObject Guicamara;
	public GameObject _goNearMiss;


    public GameObject Body;
	
	//Carcontroll
	public float _fCarSpeed = 10.0f;
	public float AccRotate=30.0f;
	public float SteerRate=10.0f;
	private float TopSpeed;
	private int  objTouchId=-1;
	public float Distance;
	private bool mbBlink;
	private bool Blink=true;
	private bool mbAccelarator;
	private bool mbBrake;
	private bool mbBrakelight;
	private bool mglightOn;
	public static bool BackMove;
	private float CurrentAngle;
	public float _SteeringLimit;
	public Texture2D Texture1;
	public Texture2D Texture2;
	public GameObject CarBody;
	public TextMesh  _SpeedText;
	public TextMesh  _DistanceText;
	public TextMesh  _ScoreText;
	
	
	
	public float Score;
	public float TimeforAnimation;
	public float Axis;
	float currentSteerAngel;
	float mfNearMissTime;
	float lowestSteerAtSpeed = 45;
	float lowSpeedSteerAngel = 45;
	float highSpeedSteerAngel = 45;
	float maxReverseSpeed=50.0f;
	int HighScore;
	int miNearMissScore;
	int CurrentScore;
	int i;
	Vector3 carVelocity;


	// new score
	float DisplaYspeed;
	int Val;

	
	// Use this for initialization
	void Start () {
		// Scales the rigidbody's speed at the moment Start runs; nothing else in this class reads
		// the field.
		_SteeringLimit=1*GetComponent<Rigidbody>().velocity.magnitude;
		CurrentAngle=0.0f;
		mfNearMissTime=0.0f;
		miNearMissScore=0;
		
		// Found by its scene path; CarBlinking toggles this object's renderer and does nothing if
		// the lookup returns null.
		CarBody=GameObject.Find("Player1(Clone)/Body");
		HighScore=PlayerPrefs.GetInt("HighScore");
		carVelocity=transform.forward;
		_fCarSpeed=10.0f;
		BackMove=false;
		Guicamara=GameObject.Find("HUD camara");
		mbAccelarator=false;
		TopSpeed=150.0f;
		mbBrakelight=false;
		mglightOn=false;
		Score=0;
	
		
	}
	
	// Update is called once per frame
	void Update () {
		// The pause flag only stops input and movement; the near-miss timer and the score call
		// below still run, and ScoreAddition checks the pause flag itself.
		if(!Camera.main.GetComponent<CamarFollowing>().mbPause){
			SpeedControl();
			mbBrakelight=mbBrake;
			BrakelightFunction();
			MoveCar();
		}
		// Five seconds without a new near miss resets the chain, so the next bonus starts again at
		// 100.
		mfNearMissTime+=Time.deltaTime;
		if(mfNearMissTime>5.0f){
			mfNearMissTime=0.0f;
			miNearMissScore=0;
		}
		Vector3 pos=transform.position;
		Distance=pos.z;
		// World z in units is shown as kilometres, e.g. z = 2500 gives 2.5 km.
		Distance=Distance/1000;
		// Shown speed is twice the internal speed, so scoring starts once _fCarSpeed is above 25.
		DisplaYspeed=_fCarSpeed*2;
		if(DisplaYspeed>50){
			ScoreAddition();
		}
		if(_SpeedText!=null){
			ScoreDisplay();
		}
		
	}
	

	
	/// <summary>
	/// The accelerator wins if both flags are set; speed rises by AccRotate per second up to
	/// TopSpeed (150) and braking lowers it to a floor of 10, e.g. AccRotate 30 at 60 fps adds 0.5
	/// per frame.
	/// </summary>
	void MoveCar(){
		if(mbAccelarator){
			_fCarSpeed+=AccRotate*Time.deltaTime;
			if(_fCarSpeed>TopSpeed)
				_fCarSpeed=TopSpeed;
		}
		else if(mbBrake){
			_fCarSpeed-=AccRotate*Time.deltaTime;
			if(_fCarSpeed<10.0f)
				_fCarSpeed=10.0f;
		}
		Axis=Input.GetAxis("Horizontal");
		if(Axis!=0)
			TimeforAnimation+=Axis*Time.deltaTime;
		else
			TimeforAnimation=0;
		// Movement sets the transform directly, so sideways speed is SteerRate times the axis and
		// forward speed is _fCarSpeed, both in units per second.
		transform.position+=new Vector3(Axis*SteerRate*Time.deltaTime,0,_fCarSpeed*Time.deltaTime);
	}
	
	void BrakelightFunction(){
		if(mbBrakelight){
			goBrakelight1.SetActive(true);
			goBrakelight2.SetActive(true);
			_goSmockTrail1.SetActive(true);
			_goSmockTrail2.SetActive(true);
		}
		else{
			goBrakelight1.SetActive(false);
			goBrakelight2.SetActive(false);
			_goSmockTrail1.SetActive(false);
			_goSmockTrail2.SetActive(false);
		}
	}
	
	void ScoreDisplay(){
	
	DisplaYspeed=_fCarSpeed*2;
	_SpeedText.text=" "+ (int)(DisplaYspeed)+" km/h";
	_DistanceText.text="  "+Distance.ToString("0.0")+" km";
	_ScoreText.text=" "+(int)Score;
	
}
	
   
    /// <summary>
    /// The crash limit of 40 is 80 on the speed display; in mode 2 any hit while x is below 0 also
    /// ends the run, whatever the speed.
    /// </summary>
    void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="Obstacles"){
			if(PlayerPrefs.GetInt("Mode")==1){
				if(_fCarSpeed>40.0f){
					SoundHandler.Instance.PlayCrashSound();
					Camera.main.GetComponent<CamarFollowing>().mbPause=true;

					CurrentScore=(int)Score;
					// Scores are stored per mode, so "YourScore" and "HighScore" keys carry the
					// mode number as a suffix.
					PlayerPrefs.SetInt("YourScore"+PlayerPrefs.GetInt("Mode"),CurrentScore);
					HighScore = PlayerPrefs.GetInt("HighScore"+PlayerPrefs.GetInt("Mode"));
					if(HighScore < CurrentScore){
						HighScore = CurrentScore;
						PlayerPrefs.SetInt("HighScore"+PlayerPrefs.GetInt("Mode"), HighScore);
					}
					else{
						HighScore = HighScore;
					}
					// The on-screen controls are removed before the game-over screen so they can
					// no longer be tapped.
					destroyControl();
					UIHandler.ShowScreen("GameOverScreen");
					
				}
				else{
					// A slower hit does not end the run: speed drops to the minimum of 10 and a
					// new blink chain starts.
					Blink=true;
					_fCarSpeed = 10.0f;
					if(Blink){
						StartCoroutine (CarBlinking ());
					}
				}
			}
			else if(PlayerPrefs.GetInt("Mode")==2){
				if((transform.position.x<0)||(_fCarSpeed>40.0f)){
					SoundHandler.Instance.PlayCrashSound();
					Camera.main.GetComponent<CamarFollowing>().mbPause=true;

					CurrentScore=(int)Score;
					PlayerPrefs.SetInt("YourScore"+PlayerPrefs.GetInt("Mode"),CurrentScore);
					HighScore = PlayerPrefs.GetInt("HighScore"+PlayerPrefs.GetInt("Mode"));
					if(HighScore < CurrentScore){
						HighScore = CurrentScore;
						PlayerPrefs.SetInt("HighScore"+PlayerPrefs.GetInt("Mode"), HighScore);
					}
					else{
						HighScore = HighScore;
					}
					destroyControl();
					UIHandler.ShowScreen("GameOverScreen");
				
				}
				else{
					Blink=true;
					_fCarSpeed = 10.0f;
					if(Blink){
						StartCoroutine (CarBlinking ());
					}
				}
			}
		}
		else if(col.gameObject.name=="Chace_CAr(Clone)"){
			
		if(_fCarSpeed>40.0f){
					SoundHandler.Instance.PlayCrashSound();
					Camera.main.GetComponent<CamarFollowing>().mbPause=true;
					
					CurrentScore=(int)Score;
					PlayerPrefs.SetInt("YourScore"+PlayerPrefs.GetInt("Mode"),CurrentScore);
					HighScore = PlayerPrefs.GetInt("HighScore"+PlayerPrefs.GetInt("Mode"));
					if(HighScore < CurrentScore){
						HighScore = CurrentScore;
						PlayerPrefs.SetInt("HighScore"+PlayerPrefs.GetInt("Mode"), HighScore);
					}
					else{
						HighScore = HighScore;
					}
					destroyControl();
					UIHandler.ShowScreen("GameOverScreen");
					
				}
				else{
					Blink=true;
					_fCarSpeed = 10.0f;
					if(Blink){
						StartCoroutine (CarBlinking ());
					}
				}
		}
	}
	
	/// <summary>
	/// A press is tested with a ray from the HUD camera; accelerator and brake only latch if they
	/// are not already held, and the horn also switches on the headlights and sets the static
	/// BackMove flag.
	/// </summary>
	void SpeedControl () {
		
		RaycastHit hit;
		var ray = Guicamara.GetComponent <Camera>().ScreenPointToRay (Input.mousePosition);
		

		if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray, out hit)){
			
			if(hit.collider.name=="accelator(Clone)" && !mbAccelarator){
				mbAccelarator = true;
				mgoAccelarator.transform.eulerAngles = new Vector3 (300f, 0, 0f);
				
			}
			else if(hit.collider.name=="Brake(Clone)" && !mbBrake){
				mbBrake = true;
				mgoBrake.transform.eulerAngles= new Vector3 (300f, 0 , 0f);
			
			}
			else if(hit.collider.name=="Horn(Clone)"){
				SoundHandler.Instance.PlayHornSound();
				mgoHorn.GetComponent <Renderer>().material.mainTexture = Texture2;
				mglightOn=true;
				BackMove=true;
				if(mglightOn){
					_goheadlight1.SetActive(true);
					_goheadlight2.SetActive(true);
				}
			}
			
		}
		
		// Any release clears both pedals, wherever the finger lifts, and turns the headlights off;
		// the horn texture is only restored if the release is over the horn.
		if(Input.GetMouseButtonUp(0)){
			if(mbAccelarator){
				mgoAccelarator.transform.eulerAngles = new Vector3 (270f, 0, 0f);
			}
			if(mbBrake){
				mgoBrake.transform.eulerAngles= new Vector3 (270f, 0 , 0f);
			}
			mbAccelarator = false;
			mbBrake = false;
			if (Physics.Raycast (ray, out hit)){
				if(hit.collider.name=="Horn(Clone)"){
					mgoHorn.GetComponent <Renderer>().material.mainTexture = Texture1;
				}
				
			}
			_goheadlight1.SetActive(false);
			_goheadlight2.SetActive(false);
			BackMove=false;
			mglightOn=false;
		}
	}
	
	/// <summary>
	/// While MbNear is set, each frame adds the current bonus, which goes up by 100 per frame up to
	/// 1000. Otherwise the score gains speed × deltaTime × 0.2, or × 0.9 in mode 2 when x is below
	/// 0, e.g. speed 30 at 0.02 s adds 0.12.
	/// </summary>
	void ScoreAddition(){
		if(Camera.main.GetComponent<CamarFollowing>().mbPause)
			return;
		if(GameObject.Find("Nearpass").GetComponent<NearPass>().MbNear){
			mfNearMissTime=0.0f;
			if(miNearMissScore<1000){
				miNearMissScore+=100;
			}
			
			Score+=miNearMissScore;
			GameObject goTemp = Instantiate(_goNearMiss);
			goTemp.GetComponent <TextMesh>().text="+"+miNearMissScore;
		}
		else{
			if(PlayerPrefs.GetInt("Mode")==1){
				Score +=+((_fCarSpeed *Time.deltaTime)*0.2f);
			}
			else if(PlayerPrefs.GetInt("Mode")==2){
			
				if(transform.position.x<0){
					Score +=+((_fCarSpeed *Time.deltaTime)*0.9f);
				}
				else{
					Score +=+((_fCarSpeed *Time.deltaTime)*0.2f);
				}
			}
		}
	}
	
	/// <summary>
	/// Old controls are destroyed first, so repeated calls never leave duplicate pedals in the
	/// scene.
	/// </summary>
	public void COntrollGameobj(){
		destroyControl();
		mgoBrake = Instantiate(_goBrake);
		mgoAccelarator = Instantiate(_goAccelarator);
		mgoHorn =Instantiate(_goHorn);
		mgoHorn.GetComponent <Renderer>().material.mainTexture = Texture1;
		
	}
	
	public void destroyControl(){
		if(mgoBrake!=null){
			Destroy(mgoBrake);
			mgoBrake=null;
		}
		if(mgoAccelarator!= null){
			Destroy(mgoAccelarator);
			mgoAccelarator=null;
		}
		if(mgoHorn!=null){
			Destroy(mgoHorn);
			mgoHorn=null;
		}
	}
	
	void OnDestroy(){
		destroyControl();
	}
	
	/// <summary>
	/// Each run waits 0.05 s, hides the body for 0.05 s, and then starts itself again. Val counts
	/// runs while Blink is true, and the chain stops when Val reaches 10, which also resets Val to
	/// 0. Chains started by later hits share Val and Blink.
	/// </summary>
	IEnumerator  CarBlinking(){
	if(CarBody!=null){
				
				
				if(Blink==true){
					Val+=1;
				}
				
				if(Val<10){
					Blink=true;
				}
				else{
					Blink=false;
					Val=0;
				}
				
				
				yield return new WaitForSeconds (0.05f);
				
				
				CarBody.GetComponent <Renderer>().enabled=false;
				yield return new WaitForSeconds (0.05f);
				CarBody.GetComponent <Renderer>().enabled=true;
				
				if(Blink==true){
				StartCoroutine (CarBlinking ());
				
				}
				
			}
	}
}
