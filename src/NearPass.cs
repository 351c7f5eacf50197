/*
 * Detects near misses with a trigger: on entering an obstacle it plays a sound, spawns a
 * one-second spark on the obstacle's side, and raises MbNear, which Carmove reads as a bonus
 * signal.
 */
using UnityEngine;

public class NearPass : MonoBehaviour
{


    public bool MbNear;
	
	int colTimer;
	float ColposX;
    public GameObject _goSpark;




    void Start()
    {
        MbNear = false;
		colTimer=3;
    }
    void Update()
    {
        // colTimer rests at 3; a trigger raises it to 4 and sets MbNear, and the next Update
        // clears both, so the flag holds for about one frame. A second trigger before that Update
        // sees colTimer 4 and adds nothing.
        if (colTimer > 3)
        {
            MbNear = false;
			colTimer=3;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Obstacles")
        {
            SoundHandler.Instance.PlayNearMissSound();
            Vector3 pos = transform.position;
            ColposX = other.gameObject.transform.position.x;
            GameObject goSpark;
            goSpark = Instantiate(_goSpark);
            Destroy(goSpark, 1);
            // The spark goes one unit to the left or right of this object, toward the side where
            // the obstacle is.
            if (ColposX > pos.x)
            {
                pos.x = transform.position.x + 1;
                goSpark.transform.position = pos;
            }
            else
            {
                pos.x = transform.position.x - 1;
                goSpark.transform.position = pos;
            }
		if(colTimer<4){
            MbNear = true;
			colTimer+=1;
		}
	
            
        }
    }
}
