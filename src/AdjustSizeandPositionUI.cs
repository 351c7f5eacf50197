/*
 * Rescales a UI object once at start by how far the screen's aspect ratio differs from 1.33,
 * stretching its scale on x or on x and y, or shifting its x position, as each public flag
 * selects.
 */
using UnityEngine;

public class AdjustSizeandPositionUI : MonoBehaviour {

	public bool _bAdjustSizeAccordingToScreenOnlyInX;
	public bool _bAdjustSizeAccordingToScreen;
	public bool _bAdjustPositionAccordingToScreen;
	
	Vector3 mvScale;
	Vector3 mvPosition;
	float mvDefaultRatio ;
	float mvCurrentScreenRatio ;	
	
	Vector3 mvObjPos;
	Vector3 mvObjScale;

	float mfResolutionFactor;


	

	
	void Start () {

		mvDefaultRatio = 1.33f;
	   mvCurrentScreenRatio = (float) Screen.width / (float) Screen.height;

	   // The factor is the current aspect over 1.33; at 1920x1080, 1.778 / 1.33 gives about 1.34.
	   mfResolutionFactor = mvCurrentScreenRatio/mvDefaultRatio;


	   mvObjPos= gameObject.transform.position;
	   mvObjScale=gameObject.transform.localScale;

		

		if(_bAdjustSizeAccordingToScreenOnlyInX)
		{
			mvObjScale.x *= mfResolutionFactor;
			gameObject.transform.localScale = mvObjScale;

		}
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
