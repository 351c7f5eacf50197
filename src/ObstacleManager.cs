/*
 * Places obstacle traffic ahead of the car from a pool. Awake creates one inactive copy of each
 * obstacle prefab. Every 20 units the car travels forward, Update activates a random pooled copy
 * 300 units ahead in a lane. Copies that fall more than 10 units behind the car are deactivated
 * and taken off the active list, ready for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleManager : MonoBehaviour
{
    public GameObject _goCar;
    public GameObject _goObstacle;
    public GameObject[] Obstacles;
	
    public float fPreDist;
    public int Objspeed;

    private float miTimer;
    private float Sppos;
    private int swap;
    private bool Genarate;
	private int miMode;
    private int miObstacleMaxCount;
    private GameObject obj;
    //Object pool
    public List<GameObject> MygarrageLIst = new List<GameObject>();
    public List<GameObject> Vehiclelist = new List<GameObject>();



    void Awake()
    {
		
       // The pool is built in Awake so it already exists when Update first spawns.
       LoadGameAssets();
    }
    // Use this for initialization
    void Start()
    {
        
		miObstacleMaxCount=20;
		miMode=2;
        fPreDist = 0;
        Genarate = true;

    }

    // Update is called once per frame
    void Update()
    {
        if (!Camera.main.GetComponent<CamarFollowing>().mbPause)
        {
            Vector3 CarPos = _goCar.transform.position;
            miTimer += Time.deltaTime;

            float fDist = CarPos.z;
            float NewObj = fDist - fPreDist;
            // fPreDist is the z of the last spawn, starting at 0, e.g. the car at z 21 spawns and
            // the next spawn comes at z 41 or later.
            if (NewObj > 20)
            {

                GenaratingObstacle();

                fPreDist = fDist;
                NewObj = 0;
            }
            for (int i = 0; i < Vehiclelist.Count; ++i)
            {
                GameObject tempobj = Vehiclelist[i];
                if (tempobj != null)
                {
                    // Removing an item shifts the rest down one, so --i visits the same index
                    // again.
                    if (tempobj.transform.position.z < (_goCar.transform.position.z - 10))
                    {
                        Vehiclelist.Remove(tempobj);
                        tempobj.SetActive(false);
                        --i;
                    }
                }
            }
        }
    }
    void GenaratingObstacle()
    {
		
		// Start sets miMode to 2, so the fixed-lane branch is the one used.
		if(miMode==1){
				Sppos = UnityEngine.Random.Range(-6.94f, 6.63f);
		}
		else{
			// The integer Random.Range excludes its upper bound, giving 1 to 6, and each value
			// picks one of six fixed x positions.
			swap = Random.Range(1, 7);
			if (swap == 1)
			{
				Sppos = -6.94f;
			}
			if (swap == 2)
			{
				Sppos = -1.6f;
			}
			if (swap == 3)
			{
				Sppos = 1.3f;
			}
			if (swap == 4)
			{
				Sppos = 6.63f;
			}
			if (swap == 5)
			{
				Sppos = 3.83f;
			}
			if (swap == 6)
			{
				Sppos = -4.42f;
			}
		}
        Objspeed = Random.Range(10, 15);

        Vector3 obsPos = _goCar.transform.position;
        obsPos.z += 300;
        obsPos.x = Sppos;
       
        if (Genarate)
        {
          
            // A random pool entry is picked; if it is already active, nothing spawns this round.
            obj = MygarrageLIst[Random.Range(0, MygarrageLIst.Count)];
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
                // y is half the mesh height above -2, so the obstacle's base sits at -2.
                obsPos.y = -2 + obj.transform.GetComponent<Renderer>().bounds.size.y / 2;
                obj.transform.position = obsPos;
               obj.transform.parent = gameObject.transform;

                Vehiclelist.Add(obj);
            }
        }

		float tempDist = 150.0f;
		// Each call raises the limit by 75 (20, 95, 170, ...); the loop below only changes
		// Genarate when the active list has at least one item.
		miObstacleMaxCount = miObstacleMaxCount + (int)tempDist/2;	
		for (int i = 0; i < Vehiclelist.Count; ++i)
			{
				
				if ((Vehiclelist.Count > miObstacleMaxCount))
				{
					Genarate = false;
				}
				else
				{
					Genarate = true;
				}
				
			}
    }
    //set 5 obstcale if near to the Obcale away from the pahe
    void ObstacleSideControl()
    {
        for (int i = 0; i < Vehiclelist.Count; i++)
        {
            GameObject obj = Vehiclelist[i];
            Vector3 objPos = obj.transform.position;
            objPos.x = objPos.x - 0.05f;
            float ddist = Vector3.Distance(_goCar.transform.position, obj.transform.position);
            if ((ddist < 50.0f) && (objPos.x > -3.5f))
            {

                if (obj.transform.position.x <= (_goCar.transform.position.x + 1.0f))
                {
                    obj.transform.position = objPos;

                }

            }

        }


    }





  
/// <summary>
/// One instance is made per prefab, so the pool size is Obstacles.Length and each prefab can be on
/// the road only once at a time.
/// </summary>
void LoadGameAssets(){

	for (int i = 0; i < Obstacles.Length; i++)
        {
            GameObject tempI = Instantiate(Obstacles[i]);
            tempI.SetActive(false);
            tempI.transform.position = new Vector3(Screen.width - (Screen.width / 2), 0, 0);
            tempI.transform.parent = gameObject.transform;
            //Object pooling
            MygarrageLIst.Add(tempI);
        }

		
	}
	
	/// <summary>
	/// Clearing the list drops the references; the pooled objects are children of this object and
	/// go when it is destroyed.
	/// </summary>
	void OnDestroy(){
	MygarrageLIst.Clear();
	}
	
	
}
