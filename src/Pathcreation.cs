/*
 * Builds an endless road from pooled terrain pieces. Awake creates one instance of each road
 * prefab. Start lays the first three end to end, and respawn then moves pieces forward in turn as
 * the car nears them. Pieces come in groups of three consecutive pool entries, starting at index
 * 0, 3, 6, 9 or 12, so at least 15 road prefabs are needed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pathcreation : MonoBehaviour {
	public GameObject _goCar;
	public GameObject[] Roads;
	private GameObject  Myroad;
	private GameObject  mgoGround1;
	private GameObject  mgoGround2;
	private GameObject  mgoGround3;
	private bool mbIsGround1=false;
	private bool mbIsground3=false;
	private float BoundSizeofTerrain;
	private bool mbChandge;
	private int miRoadNo;
	private int miPreviousNo;
	
	private List<GameObject> MyterrainList = new List<GameObject>();

	void Awake(){
	LoadTerrain();
	}
	// Use this for initialization
	void Start () {
	// Every piece is spaced by the z length of pool entry 0, so all pieces are expected to be that
	// long.
	int temp=0;
	miPreviousNo=temp;
	MyterrainList[temp].SetActive(true);
	BoundSizeofTerrain=MyterrainList[temp].gameObject.GetComponent<Renderer>().bounds.size.z;
	LoadRoad();
	mbChandge=false;
	//step 4
	HideLevels();//Hide all Levels
		
	}
	
	public void LoadRoad(){
//Step1
		mgoGround1 = MyterrainList[0];
		// Pieces 0 to 2 start at z 95.98772 and follow each other one piece length apart.
		mgoGround1.transform.position = new Vector3(0, -2.40961f, 95.98772f);
		mgoGround1.transform.parent = gameObject.transform;
		
		mgoGround2= MyterrainList[1];
		mgoGround2.transform.position =new Vector3(0, -2.40961f, mgoGround1.transform.position.z + BoundSizeofTerrain);
		mgoGround2.transform.parent = gameObject.transform;

		mgoGround3 = MyterrainList[2];
     	mgoGround3.transform.position =new Vector3(0, -2.40961f, mgoGround2.transform.position.z + BoundSizeofTerrain);
		mgoGround3.transform.parent = gameObject.transform;
	
		}
	
	// Update is called once per frame
	void FixedUpdate () {
		// respawn runs only while a car is set and the game is not paused.
		if (_goCar != null && !Camera.main.GetComponent<CamarFollowing>().mbPause) {
			//step 2
			respawn ();//When car reach end of pattern .Create new pattern
				}
			}
	
	
	
	
	
 /// <summary>
 /// Each piece moves once the car is within 80 units of the start of the piece after it. Ground1
 /// goes after ground3 and picks a new group, then ground2 goes after ground1, then ground3 goes
 /// after ground2, so the pieces leapfrog one another.
 /// </summary>
 void respawn()
    {
        if (!mbIsGround1)
        {
            if (_goCar.transform.position.z > mgoGround2.transform.position.z - 80)
            {	//Step 3	
				mbChandge=true;
				ChangePattern();
				mgoGround1=MyterrainList[miRoadNo];
				mgoGround1.transform.parent =gameObject.transform;
				mbIsGround1 = true;
                mgoGround1.transform.position = new Vector3(0, -2.40961f, mgoGround3.transform.position.z + BoundSizeofTerrain);
            }
        }
		  
        if (mbIsGround1)
        {
            if (_goCar.transform.position.z > mgoGround3.transform.position.z - 80)
            {
				// Ground2 and ground3 take the second and third pieces of the group that ground1
				// picked.
				mgoGround2=MyterrainList[miRoadNo+1];
	            mgoGround2.transform.parent = gameObject.transform;
                mbIsGround1 = false;
                 mgoGround2.transform.position = new Vector3(0, -2.40961f, mgoGround1.transform.position.z + BoundSizeofTerrain);
                mbIsground3 = true;

            }
        }
        if (mbIsground3)
        {
            if (_goCar.transform.position.z > mgoGround1.transform.position.z - 80)
            {
				mbIsground3 = false;
				mgoGround3=MyterrainList[miRoadNo+2];
				mgoGround3.transform.parent=gameObject.transform;
				 mgoGround3.transform.position = new Vector3(0, -2.40961f, mgoGround2.transform.position.z + BoundSizeofTerrain);

           }
        }
    }
	
	private void  LoadTerrain(){
		for (int i=0;i<Roads.Length;i++)
		{
		Myroad = Instantiate(Roads[i]);
		Myroad.transform.position = new Vector3(Screen.width - (Screen.width / 2), 0, 0);
		Myroad.transform.parent = gameObject.transform;		
		MyterrainList.Add(Myroad);
		}
		
		
	}
	//step 4
	private void ChangePattern(){
	if(mbChandge){
		miPreviousNo=miRoadNo;
		mbChandge=false;
		miRoadNo=Random.Range(0,5);
		//Play Randaom Levels
		switch(miRoadNo){
			case 0:
		    	miRoadNo=0;
				break;
			case 1:
				miRoadNo=3;
				break;
			case 2:
				miRoadNo=6;
				break;
			case 3:
				miRoadNo=9;
				break;
			case 4:
				miRoadNo=12;
				break;
		}
			HideLevels();
	}
	}
	//Step 5
	private void HideLevels(){
			for(int i=0;i<MyterrainList.Count;i++){
			MyterrainList[i].SetActive(false);
			//Hide All Levels
		}
			//Set Active
		for(int i=0;i<3;i++){
			MyterrainList[miRoadNo+i].SetActive(true);
			MyterrainList[miPreviousNo+i].SetActive(true);
			
		}
	
	}
	
	/// <summary>
	/// Clearing the list drops the references; the pieces are children of this object and are
	/// destroyed with it.
	/// </summary>
	void OnDestroy(){
	MyterrainList.Clear();
	}
	
}
