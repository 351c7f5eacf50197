/*
 * Keeps the camera at a fixed y and z offset from its target while following only 40 percent of
 * the target's x movement, and holds the pause flag that the AI cars read. The camera starts
 * paused and records its offset 0.1 s after Start.
 */
using UnityEngine;

public class CamarFollowing : MonoBehaviour {

	Transform mTransform;

	Vector3 mPosDiff;

	public Transform _Target;

	public GameObject imagebg;

	public bool mbPause;

	Vector3 mOriginalPos;

	bool buttonclick;

	Camera camera;

	float shake = 0.5f;
	float shakeAmount = 0.1f;
	float decreaseFactor = 1.0f;
	void Start () {
		buttonclick = false;
		mbPause = true;
		Input.multiTouchEnabled = true;
		mTransform = transform;
		this.mOriginalPos = this.mTransform.position;
		Invoke("SetposCamara", 0.1f);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(_Target != null && !mbPause)
		{		
			
			Vector3 tVectPos	= _Target.position;
			// Example: an original x of 0 and a target x of 5 put the camera at x 2.
			tVectPos.Set(mOriginalPos.x + tVectPos.x * 0.4f,tVectPos.y + mPosDiff.y ,tVectPos.z + mPosDiff.z);
			
			mTransform.position	= tVectPos;
		}


	}

	public void SetTarget(Transform ptarget){
		_Target = ptarget;
		mPosDiff = mTransform.position - _Target.position;
	}


	public void OnpauseButtonClick()
	{
		if(mbPause)
		{
			mbPause = false;
		}else{
			mbPause = true;		
		}
	}

	public void SetposCamara()
	{
		if(_Target != null)
		{
			mPosDiff = mTransform.position - _Target.position;
		}
	}
	public void ShakeCamarafunction(){
		
		// Each call jitters the local position within 0.1 units and drains shake by deltaTime. The
		// 0.5 budget is not refilled here, and every shaking call also pauses the game.
		if(shake > 0)
		{
			Debug.Log("Shaking");
			gameObject.transform.localPosition = Random.insideUnitCircle * shakeAmount;
			shake -=Time.deltaTime * decreaseFactor;
			mbPause = true;
		}else{
			shake = 0f;
		}
	}
}
