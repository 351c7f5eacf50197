/*
 * Drives an AI car along its lane, braking for obstacles ahead and sliding sideways away from them
 * using raycast sensors. Start sets the heading from the car's side of x = 0, sizes the sensor
 * offsets from the renderer bounds and picks a cruise speed. LateUpdate reapplies the heading,
 * sets the rigidbody velocity unless the main camera's CamarFollowing is paused, and runs
 * SensorSetting. SensorSetting sums left and right pushes into avoidSenstivity and passes them to
 * SetMOve. A collision either takes the car out of its parent's ObstacleManager list or makes its
 * body blink.
 */
using UnityEngine;
using System.Collections;

public class AiCAr : MonoBehaviour {

	float SensorLenth = 5f;
	float FrontSrightSideDistace = 0f;
	float frontSensorsAngle = 30;
	float SensorStartPoint = 0f;
	float SidewaySensorlength = 5f;
	float Speed;
	float tempSpeed;

	/// <summary>
	/// These hold the last measured side clearances. They keep their old value when a side ray hits
	/// nothing, and 0 means nothing has been measured yet.
	/// </summary>
	float LeftSidelength ;
	float RightSidelenght ;
	float YboundSize ;
	
	/// <summary>
	/// Net sideways push for the current frame, reset to 0 in SensorSetting; each negative step
	/// moves the car toward local -x and each positive step toward +x.
	/// </summary>
	float avoidSenstivity = 0f;
	float BackSensorLength = 20f;
	
	Vector3 tTempValue =new Vector3(0,0,0);
	Vector3 tTempZero =new Vector3(0,0,0);

	bool mbLeft = false;
	bool mbRight = false;

	int ModeSlect;
	float Sideanglelenth;

	public GameObject _goBody;

	public Texture[] _texArray;
	Transform mTransform;
	Rigidbody mRigidBody;

	bool Blink = false;
	int Val=0;

	int flag;


	// Use this for initialization
	void Start () {

		mTransform = transform;
		mRigidBody = GetComponent<Rigidbody>();

		ModeSlect = 2;
		if(ModeSlect == 2)
		{
			Sideanglelenth	=1;
			if(transform.position.x > 0)
			{
				transform.eulerAngles = new Vector3(0,180,0);
			}else{
				transform.eulerAngles = new Vector3(0,0,0);
			}
		}else{
			Sideanglelenth	=2;
		}
		mbLeft = false;
		mbRight = false;
		// Half the renderer's depth and half its width, so the front rays start at the nose and
		// the corner rays start at each front edge.
		SensorStartPoint	=(((transform.GetComponent<Renderer>()).bounds.size.z)/2);
		FrontSrightSideDistace = (((transform.GetComponent<Renderer>()).bounds.size.x)/2);
		// With int arguments Random.Range excludes the maximum, so the speed is a whole number
		// from 10 to 19. tempSpeed keeps it as the ceiling that braked speed recovers to.
		Speed = Random.Range(10,20);
		tempSpeed = Speed;
	}

	void LateUpdate(){

		if(transform.position.x > 0)
		{
			tTempValue.Set(0,180,0);
			mTransform.eulerAngles = tTempValue;
		}else{
			tTempValue.Set(0,0,0);
			mTransform.eulerAngles = tTempValue;
		}

		if(Camera.main.GetComponent<CamarFollowing>().mbPause == false)
		{
			this.mRigidBody.velocity	=  this.mTransform.forward*Speed;
			SensorSetting();
		}else{

			this.mRigidBody.velocity	=  tTempZero;
		}
		if(Carmove.BackMove)
		{
			StartCoroutine(Indicator());
		}

	}
	private void SensorSetting()
	{
		this.flag =0;
		Vector3 tPosValue = transform.position;
		RaycastHit hit;
		Vector3 leftray = Quaternion.AngleAxis(-frontSensorsAngle+0, transform.up) * transform.forward;
		Vector3 RightRay = Quaternion.AngleAxis(frontSensorsAngle-0, transform.up) * transform.forward;
		
		avoidSenstivity =0;
		
		tPosValue += transform.forward*SensorStartPoint;
		if (Physics.Raycast(transform.position, transform.forward, out hit, SensorLenth)) 
		{
			Debug.DrawLine(tPosValue, hit.point, Color.red);
			
			if(hit.transform.tag != null)
			{	
				if(Speed > 5.0f)
				{
					// Speed/(Speed/3) is 3, so each braking hit takes off 1.5: a car at 12 drops
					// to 10.5. The Speed > 5 guard stops braking once the speed reaches 5 or
					// lower, so a car at 5.5 ends at 4.
					Speed                           =   Speed-(Speed/(Speed/3.0f))*0.5f;
				}
			}
		}else
		{
			if(Speed < tempSpeed)
			Speed = Speed+ 0.15f*Time.deltaTime;
		}

		// Front-right corner: a hit here pushes the car toward -x. If the straight ray misses, a
		// 2-unit ray angled 30 degrees to the right checks beside the nose.
		tPosValue	+=	mTransform.right*FrontSrightSideDistace;
		if (Physics.Raycast(tPosValue, mTransform.forward, out hit, SensorLenth)) 
		{
			if(hit.transform.tag != null)
			{
				flag++;
				avoidSenstivity -=0.1f;	
				Debug.DrawLine(tPosValue, hit.point, Color.white);
				if(Speed > 5.0f)
				{
					Speed                           =   Speed-(Speed/(Speed/3.0f))*0.5f;
				}
			}else
			{
				if(Speed < tempSpeed)
				Speed = Speed+ 0.15f*Time.deltaTime;
			}
		}else{
			if(Physics.Raycast(tPosValue, RightRay, out hit, 2) &&  hit.transform.tag != null)
			{
				avoidSenstivity -=0.1f;					   
				flag++;
				Debug.DrawLine(tPosValue, hit.point, Color.white);
			}
		}
		// Front-left corner, mirrored: a hit pushes toward +x, and its angled ray is only 1 unit
		// long. tPosValue stays at this point for the forward check below.
		tPosValue =mTransform.position;
		tPosValue +=	mTransform.forward*SensorStartPoint;
		tPosValue -=	(mTransform.right*FrontSrightSideDistace);
		if (Physics.Raycast(tPosValue, mTransform.forward, out hit, SensorLenth)) 
		{
			if(hit.transform.tag != null)
			{
				flag++;
				avoidSenstivity +=0.1f;
				Debug.DrawLine(tPosValue, hit.point, Color.white);
				if(Speed > 5.0f)
				{
					Speed                           =   Speed-(Speed/(Speed/3.0f))*0.5f;
				}
			}else
			{
				if(Speed < tempSpeed)
				Speed = Speed+ 0.15f*Time.deltaTime;
			}
		}else{
			if(Physics.Raycast(tPosValue,leftray, out hit, 1) && hit.transform.tag != null)
			{
				flag++;
				avoidSenstivity +=0.1f;
				Debug.DrawLine(tPosValue, hit.point, Color.white);
			}
		}

		if (Physics.Raycast(mTransform.position,mTransform.right, out hit, SidewaySensorlength)) 
		{
			if(hit.transform.tag != null)
			{
				RightSidelenght = hit.distance;
				flag++;
				
				Debug.DrawLine(mTransform.position, hit.point, Color.white);
			}
		}
		
		if (Physics.Raycast(mTransform.position,-mTransform.right, out hit, SidewaySensorlength)) 
		{
			if(hit.transform.tag != null)
			{
				LeftSidelength = hit.distance;
				flag++;
				
				Debug.DrawLine(mTransform.position, hit.point, Color.white);
			}
		}

		// Zero means no corner ray fired, or their pushes cancelled out. A 10-unit ray from the
		// front-left corner then picks a side from the sign of the hit surface's normal x.
		if(avoidSenstivity == 0)
		{
			if (Physics.Raycast(tPosValue, mTransform.forward, out hit, 10.0F))
			{
				if(hit.transform.tag != null)
				{
					Debug.DrawLine(tPosValue, hit.point,Color.white);
					
					if(hit.normal.x < 0){
						avoidSenstivity = -0.1f;
						
					}else{
						avoidSenstivity = 0.1f;
					}
				}
			}
		}


		if(Carmove.BackMove)
		{
			// The rear sensors sit 1.3 half-widths out from the tail and cast along world back,
			// not the car's own back, so they look toward -z whichever way the car faces.
			tPosValue = mTransform.position;
			tPosValue -=	mTransform.forward*SensorStartPoint;
			tPosValue -=	mTransform.right*FrontSrightSideDistace*1.3f;
			int metezonoff = 0;
			if(Physics.Raycast(tPosValue, Vector3.back, out hit, BackSensorLength))
			{
				Debug.Log("hit"+hit.transform.tag);
				if(hit.transform.tag == "Player")
				{
					flag++;
					// The car yields only with room on its right, meaning more than 1.5 units or 0
					// (never measured); the push is toward +x.
					if(RightSidelenght > 1.5f || RightSidelenght == 0)
					{					
						this.mbLeft = true;
						Debug.Log("rightmove");
						avoidSenstivity +=0.1f;	
						Debug.DrawLine(tPosValue, hit.point, Color.red);
					}
				}
			}else
			{
				this.mbLeft = false;
			}

			tPosValue +=	mTransform.right*FrontSrightSideDistace*2.6f;
			if(Physics.Raycast(tPosValue, Vector3.back, out hit, BackSensorLength))
			{
				Debug.Log("hit"+hit.transform.tag);
				if(hit.transform.tag == "Player")
				{
					flag++;
					if(LeftSidelength > 1.5f || LeftSidelength == 0)
					{

						this.mbRight = true;
						Debug.Log("leftmove");
						avoidSenstivity -=0.1f;						
						Debug.DrawLine(tPosValue, hit.point, Color.red);						
						
						
					}
					
				}
			}else
			{
				this.mbRight = false;
			}
			
			
		}
		// Example: only the front-right corner hits, so avoidSenstivity is -0.1 and SetMOve
		// translates the car 0.009 units along local -x this frame.
		if(this.flag != 0)
			SetMOve(avoidSenstivity);


	}

	private void SetMOve(float val)
	{
		float inMove = val*0.09f;
		mTransform.Translate(inMove, 0, 0);
	}

	IEnumerator Indicator()
	{
		if(this.mbLeft)
		{
			yield return new WaitForSeconds(0.3f);	
			Debug.Log("indicating left");
			yield return new WaitForSeconds(0.3f);	
		}

		if(this.mbRight)
		{
			yield return new WaitForSeconds(0.3f);	
			Debug.Log("indicating left");		
			yield return new WaitForSeconds(0.3f);	

		}
	}

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Obstacles")
		{		
			// After a delay of 0.1 to 0.5 s, the car is removed only if the obstacle still exists.
			// The car's parent must have an ObstacleManager.
			StartCoroutine(CheckCollisionAndDestroy(col.gameObject));
		}
		
		if(col.gameObject.tag == "Baicade")
		{
			StartCoroutine(CarBlinking());		
		}
	}
	
	IEnumerator CheckCollisionAndDestroy(GameObject obj)
	{
		yield return new WaitForSeconds(Random.Range(0.1f,0.5f));		

		if(obj != null)
		{
			mTransform.parent.GetComponent<ObstacleManager>().Vehiclelist.Remove(this.gameObject);
			this.gameObject.SetActive(false);

		}
	}

	IEnumerator CarBlinking()
	{
		if(this._goBody != null)
		{
			// Val counts only the calls made while Blink is already set. The chain restarts itself
			// until Val reaches 10, giving 11 flashes of about 0.1 s each. Overlapping chains
			// share Blink and Val.
			if(Blink)
				Val++;
			
			if(Val < 10)
			{
				Blink = true;
			}else{
				Blink = false;
				Val = 0;
			}
			yield return new WaitForSeconds(0.05f);	
			this._goBody.GetComponent<Renderer>().enabled = false;	
			yield return new WaitForSeconds(0.05f);	
			this._goBody.GetComponent<Renderer>().enabled = true;	
			
			if(Blink){
				StartCoroutine(CarBlinking());
			}
		}
	}

}
