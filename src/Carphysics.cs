/*
 * Drives a four-wheel car with wheel colliders from the standard input axes. Each frame it works
 * out a speed from the rear-left wheel, sets rear motor torque and front steering, spins and
 * steers the wheel meshes to match, then sets or releases brakes from the space key. The braked
 * flag set in Braking is read by the next frame's torque step, so braking cuts drive torque one
 * frame later. Other helpers place wheel meshes on the ground, scale steering by device tilt and
 * read the saved control choice.
 */
using UnityEngine;

public class Carphysics : MonoBehaviour 
{
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	
	public Transform wheelRLTrans;
	public Transform wheelRRTrans;
	public Transform wheelFLTrans;
	public Transform wheelFRTrans;
	
	private float topSpeed = 100;
	public float currentspeed;
	
	private float lowestSteerAtSpeed = 50;
	private float lowSpeedSteerAngel = 50;
	private float highSpeedSteerAngel = 10;
	
	private float currentSteerAngel;
	private float fAccelelarationValue;
	private int miDirection;
	
	private float maxReverseSpeed = 50;
	private float decellarationSpeed =  20;
	private float maxBrakeTorque = 100;
	private float maxTorque = 1000;
	public GameObject CenterofMass;
	private bool mbbraked;
	private bool mbAcclrate;
	private bool mbForward;
	private bool mbTrigger;
	private bool mbPosFixed;
	public bool mbDrawSteering =false;

	public bool mbLeftHand =false;
	private float ButtonposY;
	private Vector3 CurrMousepos;
	private float fMinPosY;
	private float fMaxposY;
	private float fMinSpeedRange;
	private float fMaxSpeedRange;
	private int miControlNO;
	private int objTouchId = -1;

	public static float addspeed = 23f;
	public static float sounndRange = 0.35f;

	void Start()
	{
		fMinSpeedRange = 0f;
		fMaxSpeedRange = 1f;
	}
	void Update ()
	{
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0f,0f,0f);
		Carmove();
		WheelRotation();
		Braking();
	}

	void Carmove()
	{
			AccelaratorMove ();
			// Steering narrows with speed: the factor is speed over 50, and Lerp clamps it to
			// 0..1. At 25 m/s the angle is 30 degrees, and at 50 m/s or more it stays at 10.
			float speedFactor = GetComponent<Rigidbody> ().velocity.magnitude / lowestSteerAtSpeed;
			currentSteerAngel = Mathf.Lerp (lowSpeedSteerAngel, highSpeedSteerAngel, speedFactor);
			


					
			currentSteerAngel *= Input.GetAxis ("Horizontal");
			
			wheelFL.steerAngle = currentSteerAngel;
			wheelFR.steerAngle = currentSteerAngel;
	}

	/// <summary>
	/// rpm / 60 * 360 * deltaTime is the number of degrees turned this frame, so 60 rpm spins a
	/// mesh 360 degrees per second about its local x.
	/// </summary>
	void WheelRotation()
	{
		//rotating the wheel model
		wheelFLTrans.Rotate(wheelFL.rpm / 60 * 360 * Time.deltaTime,0,0);
		wheelFRTrans.Rotate(wheelFR.rpm / 60 * 360 * Time.deltaTime,0,0);
		wheelRLTrans.Rotate(wheelRL.rpm / 60 * 360 * Time.deltaTime,0,0);
		wheelRRTrans.Rotate(wheelRR.rpm / 60 * 360 * Time.deltaTime,0,0);
		
		//maintains tyre model steering angle
		Vector3 temp = wheelFLTrans.localEulerAngles;
		// Yaw is set to the steer angle minus the mesh's current roll, so the front mesh points
		// where the wheel steers.
		temp.y = wheelFL.steerAngle - wheelFLTrans.localEulerAngles.z;
		wheelFLTrans.localEulerAngles = temp;
		
		Vector3 temp1 = wheelFRTrans.localEulerAngles;
		temp1.y = wheelFL.steerAngle - wheelFRTrans.localEulerAngles.z;
		wheelFRTrans.localEulerAngles = temp1;

		
	}

	/// <summary>
	/// When the brake is held, speed above 1 brakes the front wheels and speed below 0 brakes the
	/// rear, and both cases cut rear drive. Speeds from 0 to 1 add no brake torque, and releasing
	/// the key zeroes all four brakes.
	/// </summary>
	void Braking()
	{
		if(Input.GetKey(KeyCode.Space))
		{
			mbbraked=true;
		}
		 else
		{
			mbbraked=false;
		}
		if(mbbraked)
		{

				if(currentspeed>1)
				{
					wheelFR.brakeTorque = maxBrakeTorque;
					wheelFL.brakeTorque = maxBrakeTorque;
					wheelRR.motorTorque = 0;
					wheelRL.motorTorque = 0;
				}
				else if(currentspeed<0)
				{
					wheelRR.brakeTorque = maxBrakeTorque;
					wheelRL.brakeTorque = maxBrakeTorque;
					wheelRR.motorTorque = 0;
					wheelRL.motorTorque = 0;
				}

		}
		else
		{

			wheelFR.brakeTorque = 0;
			wheelFL.brakeTorque = 0;
			wheelRR.brakeTorque = 0;
			wheelRL.brakeTorque = 0;
		}
	}


	/// <summary>
	/// A ray cast down each collider's up axis, as long as the radius plus the suspension travel,
	/// puts the mesh at the hit point raised by the radius. With no hit, the mesh hangs at full
	/// suspension extension.
	/// </summary>
	void Wheelpos()
	{
		RaycastHit hit;
		Vector3 wheelpos = Vector3.zero;
		
		//front left
		if (Physics.Raycast(wheelFL.transform.position, -wheelFL.transform.up, out hit, wheelFL.radius + wheelFL.suspensionDistance))
		{
			wheelpos = hit.point +wheelFL.transform.up * wheelFL.radius;
		}
		else
		{
			wheelpos =  wheelFL.transform.position-wheelFL.transform.up * wheelFL.suspensionDistance;
		}
		
		wheelFLTrans.position = wheelpos;
		
		//front right
		if (Physics.Raycast(wheelFR.transform.position, -wheelFR.transform.up, out hit, wheelFR.radius + wheelFR.suspensionDistance))
		{
			wheelpos =  hit.point +wheelFR.transform.up * wheelFR.radius;
		}
		else
		{
			wheelpos =  wheelFR.transform.position-wheelFR.transform.up * wheelFR.suspensionDistance;
		}
		
		wheelFRTrans.position = wheelpos;
		
		//rear left	
		if (Physics.Raycast(wheelRL.transform.position, -wheelRL.transform.up, out hit, wheelRL.radius + wheelRL.suspensionDistance))
		{
			wheelpos = hit.point +wheelRL.transform.up * wheelRL.radius;
		}
		else
		{
			wheelpos = wheelRL.transform.position-wheelRL.transform.up * wheelRL.suspensionDistance;
		}
		
		wheelRLTrans.position = wheelpos;
		
		//rear right		
		if (Physics.Raycast(wheelRR.transform.position, -wheelRR.transform.up, out hit, wheelRR.radius + wheelRR.suspensionDistance))
		{
			wheelpos =  hit.point +wheelRR.transform.up * wheelRR.radius;
		}
		else
		{
			wheelpos = wheelRR.transform.position-wheelRR.transform.up * wheelRR.suspensionDistance;
		}
		
		wheelRRTrans.position = wheelpos;
	}

	void Accelrometer()
	{
		float accelerometerValue =Input.acceleration.x;
		float horizontal = accelerometerValue*3;
		if (horizontal >= 1.0f) 
		{
			horizontal = 1.0f;
		} 
		if(horizontal<=(-1.0f))
		{
			horizontal = -1.0f;
		}
		MoveJet(horizontal);
	}

	void MoveJet(float val)
	{
		currentSteerAngel *=val;
	}
	public void control()
	{
		miControlNO = PlayerPrefs.GetInt("Controls");
		mbPosFixed = true;
	}

	void AccelaratorMove()
	{
		// About 6 times the radius stands in for the circumference, and rpm times 60 gives
		// revolutions per hour, so radius 0.4 at 500 rpm gives 72 after rounding.
		currentspeed=6*wheelRL.radius*wheelRL.rpm*60/1000;

		currentspeed=Mathf.Round(currentspeed);

		// Full vertical input gives 1000 * 3 = 3000 on each rear wheel. At 100 forward or -50
		// reverse, or while braked, the torque drops to zero.
		if( currentspeed < topSpeed && currentspeed > -maxReverseSpeed && !mbbraked)
		{
			wheelRR.motorTorque = maxTorque*Input.GetAxis("Vertical")*3;
			wheelRL.motorTorque = maxTorque*Input.GetAxis("Vertical")*3;
		}
		else 
		{
			wheelRR.motorTorque = 0;
			wheelRL.motorTorque = 0;
		}
	}
}
