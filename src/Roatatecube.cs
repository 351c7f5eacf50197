/*
 * Leans a car body during lane changes, using TimeforAnimation from the root's Carmove, and turns
 * the root's yaw with it. It also steers the front wheels by Axis and spins all four. Crossing a
 * 0.5 threshold on either side adds a fixed tilt once, and returning removes it, tracked by the
 * two move flags. Both rotations ease toward their targets at 25 degrees per second.
 */
using UnityEngine;

public class Roatatecube : MonoBehaviour {

	float speed=25;
	float Zrotation,Yrotation,Xrotation,Zangle,Yangle,Xangle,mfspeed;
	Quaternion qTo = Quaternion.identity;
	Quaternion CarqTo = Quaternion.identity;
	GameObject _goCar;

		bool mbLeftmove, mbRightMove;
	Vector3 tTempVector = new Vector3(0,0,0);
	public Transform[] wheelsTransform;
	Quaternion WheelRotation;
	
	// Use this for initialization
	void Start ()
	{mfspeed=100;
		Zangle=4f;
		Yangle=1.3f;
		Xangle=0.5f;
		_goCar = transform.root.gameObject;
	}

	// Update is called once per frame
	void Update ()
	{
		TyreRotation ();
		// Passing 0.5 adds 4 to Z, 1.3 to Y and -0.5 to X once. Dropping to 0.5 or below subtracts
		// the same amounts, so the angles return to where they were.
		if(_goCar.GetComponent<Carmove>().TimeforAnimation>0.5f && !mbRightMove){
				Zrotation=Zrotation+Zangle;
				Yrotation =Yrotation+Yangle;
				Xrotation=Xrotation-Xangle;
			qTo = Quaternion.Euler (Xrotation, Yrotation, Zrotation);
			CarqTo = Quaternion.Euler (0, Yrotation, 0);
			mbRightMove = true;
		}
		else if(mbRightMove && _goCar.GetComponent<Carmove>().TimeforAnimation<=0.5f)
		{
			Zrotation=Zrotation - Zangle;
			Yrotation =Yrotation-Yangle;
			Xrotation=Xrotation+Xangle;
			qTo = Quaternion.Euler (Xrotation, Yrotation, Zrotation);
			CarqTo = Quaternion.Euler (0, Yrotation, 0);
			mbRightMove = false;
			}


			if(_goCar.GetComponent<Carmove>().TimeforAnimation<-0.5f && !mbLeftmove)
			{
				Zrotation=Zrotation- Zangle;
				Yrotation =Yrotation-Yangle;
				Xrotation=Xrotation-Xangle;
			qTo = Quaternion.Euler (Xrotation, Yrotation, Zrotation);
			CarqTo = Quaternion.Euler (0, Yrotation, 0);
			mbLeftmove = true;
			}
			else if(mbLeftmove && _goCar.GetComponent<Carmove>().TimeforAnimation>=-0.5f)
			{
				Zrotation=Zrotation+ Zangle;
				Yrotation =Yrotation+Yangle;
				Xrotation=Xrotation + Xangle;
				qTo = Quaternion.Euler (Xrotation, Yrotation, Zrotation);
				CarqTo = Quaternion.Euler (0, Yrotation, 0);
				mbLeftmove = false;
			}
		
		
		transform.rotation = Quaternion.RotateTowards(transform.rotation, qTo ,speed* Time.deltaTime);
			_goCar.transform.rotation = Quaternion.RotateTowards(_goCar.transform.rotation, CarqTo ,speed* Time.deltaTime);
		
	}

	void TyreRotation ()
	{
		tTempVector.Set (1, 0, 0);
		// The wheels at indexes 0 and 1 turn toward a yaw of 20 times Axis by up to 2 degrees per
		// frame. All four then spin 100 degrees per frame, so the array needs four entries.
		WheelRotation=
			Quaternion.Euler(360, 20*_goCar.GetComponent<Carmove>().Axis, 0);
		wheelsTransform[0].rotation=Quaternion.RotateTowards(wheelsTransform[0].rotation, WheelRotation  ,2);
		wheelsTransform[1].rotation=Quaternion.RotateTowards(wheelsTransform[1].rotation, WheelRotation  ,2);
		wheelsTransform[0].Rotate(tTempVector, mfspeed);
		wheelsTransform[1].Rotate(tTempVector, mfspeed);
		wheelsTransform[2].Rotate(tTempVector, mfspeed);
		wheelsTransform[3].Rotate(tTempVector, mfspeed);
	}
}
