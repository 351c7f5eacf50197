/*
 * Builds one run from prefabs in Start: the player car first, then the road generator and the
 * obstacle manager, both given the car, and then the rival car. The camera is pointed at the car.
 * Destroying this handler destroys every object it spawned, which is how GameManager.UnloadGame
 * ends a run.
 */
using UnityEngine;


public class GameplayHandler : MonoBehaviour
{

	public GameObject _goCar;
	public GameObject _goPathGenarator;
	public GameObject _goObstacleManager;
	public GameObject _goHUDmanager;
	public GameObject _goRevalCar;
	
		
	private GameObject mgoCar;
	private GameObject mgoPathGenarator;
	private GameObject mgoObstaclemanager;
	private GameObject mgoSoundHadler;
	private GameObject mgoRevalCar;
	private int miBodyClr;

	
	
	
	// Use this for initialization
	void Start ()
	{		
		miBodyClr=PlayerPrefs.GetInt("CarClr");
	// The car must exist before the next two steps, because both hand mgoCar to the objects they
	// spawn.
	LoadPlayer();
	PathCreation();
	ObstacleCreation();
	RevalCarCreation();
	}

	private void LoadPlayer(){
		mgoCar = Instantiate(_goCar);
		Camera.main.GetComponent<CamarFollowing>().SetTarget(mgoCar.transform);

	}
	
	private void PathCreation()
	{	
		mgoPathGenarator = Instantiate(_goPathGenarator);
		mgoPathGenarator.GetComponent<Pathcreation>()._goCar = mgoCar;
		Camera.main.GetComponent<CamarFollowing>().SetTarget(mgoCar.transform);
	}
	
	private void ObstacleCreation()
	{
		mgoObstaclemanager = Instantiate(_goObstacleManager);
		mgoObstaclemanager.GetComponent<ObstacleManager>()._goCar = mgoCar;
	}
	
	private void RevalCarCreation()
	{
		mgoRevalCar = Instantiate(_goRevalCar);
	}
	
	
	/// <summary>
	/// Each object is checked for null first, since it may already be gone when the scene unloads.
	/// </summary>
	void OnDestroy ()
	{
	
		if(mgoCar!=null){
		Destroy(mgoCar);
		mgoCar=null;
		}
		if(mgoPathGenarator!=null){
			Destroy(mgoPathGenarator);
			mgoPathGenarator=null;
		}
		if(mgoObstaclemanager!=null){
			Destroy(mgoObstaclemanager);
			mgoObstaclemanager=null;
		}
		if(mgoRevalCar!=null){
		Destroy(mgoRevalCar);
		mgoRevalCar=null;
		}
		
	}
	
	
	
	


	
}
