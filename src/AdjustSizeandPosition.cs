/*
 * Once at Start, stretches an object's scale and horizontal position by how much wider the screen
 * is than 4:3, each only when its inspector flag is set.
 */
using UnityEngine;

public class AdjustSizeandPosition : MonoBehaviour {

	public bool _bAdjustSizeAccordingToScreen;
	public bool _bAdjustPositionAccordingToScreen;

	Vector3 mvScale;
	Vector3	mvPosition;
	
	float mvDefaultRatio;
	float mvCurrentScreenRatio;

	Vector3 mvObjPos;
	Vector3 mvObjScale;
	float mfResolutionFactor;
	// Use this for initialization
	void Start () {
		mvDefaultRatio = 1.3333334f;
		mvCurrentScreenRatio = (float)Screen.width/(float)Screen.height;
		// On a 1920x1080 screen the ratio is about 1.778, giving a factor of about 1.333; the z
		// scale and the y and z position are left untouched.
		mfResolutionFactor = mvCurrentScreenRatio/mvDefaultRatio;
		mvObjPos = gameObject.transform.position;
		mvObjScale = gameObject.transform.localScale;
		if(_bAdjustSizeAccordingToScreen)
		{
			mvObjScale.x *= mfResolutionFactor;
			mvObjScale.y *= mfResolutionFactor;
			gameObject.transform.localScale = mvObjScale;
		}
		if(_bAdjustPositionAccordingToScreen)
		{
			mvObjPos.x *= mfResolutionFactor;
			gameObject.transform.position = mvObjPos;
		}
	}
}
