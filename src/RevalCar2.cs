/*
 * Drives a rival car straight ahead at a speed that creeps toward 40. Ray sensors slow it for
 * obstacles ahead and nudge it sideways away from them, and its x is held between -3.5 and 3.5. It
 * stops while the camera's pause flag is set. In mode 2, cars on the positive x side face the
 * other way.
 */
using UnityEngine;

public class RevalCar2 : MonoBehaviour {

	float SensorLenth=5;
	float frontSensorsAngle=30;
	float SensorStartPoint;
	float SidewaySensorlength=0.5f;
	float BackSensorLength=20;
	float FrontSrightSideDistace;
	float Speed;
	float tempSpeed;
	float LeftSidelength;
	float RightSidelenght;
	float YboundSize;
	float avoidSenstivity;
	bool mbLeft;
	bool mbRight;

	int ModeSlect;
	float Sideanglelenth;
	
	int flag;
	void Start () {

		ModeSlect=PlayerPrefs.GetInt("Mode");
		if(ModeSlect==2)
		{
			Sideanglelenth=1;
			if(transform.position.x>0)
			{
				transform.eulerAngles=new Vector3(0,180,0);
			}
		}
		else
		{
			Sideanglelenth=2;
		}
		mbLeft=false;
        mbRight=false;
		// The front sensors start half the renderer's depth ahead, and the side-front sensors sit
		// half its width to each side.
		SensorStartPoint=GetComponent<Renderer>().bounds.size.z/2;
		FrontSrightSideDistace=GetComponent<Renderer>().bounds.size.x/2;
		Speed=20;
		tempSpeed=Speed;
	}
	

	void Update () {

		if(Speed<40)
		{
			// 0.5 * deltaTime * 2 adds 1 speed unit per second, up to 40.
			Speed=Speed+(0.5f*Time.deltaTime*2);
		}
		Vector3 tPos = transform.position;
		if(!Camera.main.GetComponent<CamarFollowing>().mbPause){
			GetComponent<Rigidbody>().velocity= transform.forward *Speed;
			SensorSetting();
		}
		else{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
		if(transform.position.x>3.5f){
			
			tPos.x = 3.5f;
			transform.position = tPos;
		}
		else if(transform.position.x<-3.5f){
			
			tPos.x = -3.5f;
			transform.position = tPos;
		}
	}

	void SensorSetting()
	{

		flag=0;
		Vector3 tPos = transform.position;
		RaycastHit hit;
		Vector3 leftVector = Quaternion.AngleAxis(-frontSensorsAngle, transform.up) * transform.forward;
		Vector3 rightVector = Quaternion.AngleAxis(frontSensorsAngle, transform.up) * transform.forward;
		avoidSenstivity=0;
		#region old  code sensors
		tPos=tPos+transform.forward*SensorStartPoint;
		if (Physics.Raycast( transform.position,transform.forward , out hit, SensorLenth)) {
			Debug.DrawLine (tPos, hit.point, Color.red);
			
			if(hit.transform.tag!=null && Speed>5)
			{	
				// Speed / (Speed / 2) is 2, so each blocked frame removes 1 from the speed; at 20
				// it falls to 19.
				Speed=Speed-(((Speed/(Speed/2)))*0.5f);

			}
		} else {
			// With a clear road the speed recovers by 1 per frame, but only up to the starting 20.
			if(Speed<tempSpeed)
			{
				Speed=Speed+1;
			}
		}
		

		// Right-side hits subtract 0.5 and left-side hits add 0.5, so the sum steers away from the
		// blocked side, and flag counts the hits.
		tPos = tPos+ transform.right*FrontSrightSideDistace;
		
		if (Physics.Raycast( tPos,transform.forward , out hit,SensorLenth)) {


		
			if(hit.transform.tag!=null)
			{
				flag=flag+1;
				avoidSenstivity=avoidSenstivity - 0.5f;

				Debug.DrawLine (tPos, hit.point,Color.white);

			}
			
		} 
		else if (Physics.Raycast( tPos,rightVector , out hit, 1)) {
		
			if(hit.transform.tag!=null)
			{	avoidSenstivity=avoidSenstivity - 0.5f;
				flag=flag+1;
				Debug.DrawLine (tPos, hit.point,Color.white);
			}
			
		}
		

		
		tPos = transform.position;
		tPos=tPos+transform.forward*SensorStartPoint;
		tPos = tPos-transform.right*FrontSrightSideDistace;
		
		if (Physics.Raycast( tPos,transform.forward , out hit, SensorLenth)) {


			if(hit.transform.tag!=null)
			{
				flag=flag+1;
				avoidSenstivity=avoidSenstivity + 0.5f;
				Debug.DrawLine (tPos, hit.point,Color.white);
			}
		} 
		else if (Physics.Raycast( tPos,leftVector , out hit, 2)) {
			if(hit.transform.tag!=null)
			{
				flag=flag+1;
				avoidSenstivity=avoidSenstivity + 0.5f;
				Debug.DrawLine (tPos, hit.point,Color.white);
			}
		}



		if(Physics.Raycast( transform.position,transform.right, out hit, SidewaySensorlength)) {
		
			
			if(hit.transform.tag!=null)
			{
				RightSidelenght=hit.distance;
				flag=flag+1;
				avoidSenstivity=avoidSenstivity - 0.5f;
				Debug.DrawLine (transform.position, hit.point,Color.white);
			}
		}


		
		if(Physics.Raycast( transform.position,-transform.right, out hit, SidewaySensorlength)) {
			
			if(hit.transform.tag!=null)
			{
				LeftSidelength=hit.distance;
				flag=flag+1;
				avoidSenstivity=avoidSenstivity + 0.5f;
				Debug.DrawLine (transform.position, hit.point,Color.white);
			}
			
		}
		
		// If no sensor hit, flag stays 0 and no move follows. If hits cancelled to 0, a ray of 10
		// from the front-left point sets -1 or 1 so the car still moves.
		if(avoidSenstivity==0 )
		{
			if (Physics.Raycast( tPos,transform.forward, out hit, 10) && hit.transform.tag!=null) {
				Debug.DrawLine (tPos, hit.point,Color.white);
				if(hit.normal.x>3.5f)
				{
					avoidSenstivity=-1;
				}
				else
				{
					avoidSenstivity=1;
				}
			}
		}
			#endregion

		#region Oldtest
		if(flag!=0)
		{
			SetMOve(avoidSenstivity);
		}
		#endregion
	}
	
	



	void SetMOve(float val)
	{
		// Two right-side hits give -1, which moves the car 0.09 to its left this frame.
		float moveAmmount = val *0.09f;
			transform.Translate(moveAmmount, 0, 0);
	}
}
