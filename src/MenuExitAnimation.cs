/*
 * Plays a menu item's exit animation with the same fields and aspect-ratio scaling as
 * MenuEntryAnimation, but its Start does not call init. MenuItemManager.StartExitAnim calls
 * ExitAnim on every child. Its CheckAnimComplete then treats the exit as finished once each
 * child's action count is zero.
 */
using UnityEngine;

public class MenuExitAnimation : Menu
{
	public bool _bAdjustSizeAccordingToScreen = false;
	public bool _bAdjustPositionAccordingToScreen = false;
	
	Vector3 mvScale;
	Vector3 mvPosition;
	float mvDefaultRatio;
    float mvCurrentScreenRatio;

    Vector3 mvObjPos;
    Vector3 mvObjScale;

    public float mfResolutionFactor;
    public float _fMove;
    public float _fScale;
    public float _fRotate;
    public float _fColorChange;

    public Vector3 _vStartPos;
    public Vector3 _vEndPos;
    public Vector3 _vStartScale;
    public Vector3 _vEndScale;
    public Vector3 _vStartRotation;
    public Vector3 _vEndRotation;
    public Color _colStartColor;
    public Color _colEndColor;

	// Use this for initialization
	void Start () 
    {
		mvDefaultRatio = (float)(4/3f);
		mvCurrentScreenRatio = (float)Screen.width/(float)Screen.height;
		// Start scales the inspector values in place, so the adjustment happens once per instance.
		// On a 4:3 screen the factor is 1 and the values stay unchanged.
		mfResolutionFactor = mvCurrentScreenRatio/mvDefaultRatio;

		if (_bAdjustSizeAccordingToScreen == true)
		{
			_vStartScale.x *= mfResolutionFactor;
			_vStartScale.y *= mfResolutionFactor;
			_vEndScale.x *= mfResolutionFactor;
			_vEndScale.y *= mfResolutionFactor;
		}

		if (_bAdjustPositionAccordingToScreen == true)
		{
			_vStartPos.x *= mfResolutionFactor;
			_vEndPos.x *= mfResolutionFactor;
		}
	}

	public override void ExitAnim()
	{		    
		// Snapping to the start pose first means the exit begins from a set place even if the
		// entry animation has not reached its end.
		gameObject.transform.localPosition = _vStartPos;
		gameObject.transform.localScale = _vStartScale;

		int i = 0;
		ActionBase[] arrActions = new ActionBase[4];
        arrActions[i] = ActionMoveTo.create(gameObject, gameObject, _vEndPos, _fMove, null);
		i++;
		arrActions[i] = ActionScaleTo.create(gameObject, gameObject, _vEndScale, _fScale);
		i++;
        arrActions[i] = ActionRotateTo.create(gameObject, gameObject, _vEndRotation, _fRotate);
		i++;
        arrActions[i] = ActionChangeColorTo.create(gameObject, gameObject, _colEndColor * 255, _fColorChange);
		i++;		

		ActionSpawn actionSpawn = ActionSpawn.create(gameObject, arrActions[0], arrActions[1], arrActions[2], arrActions[3]);
		actionSpawn.startAction();
	}
}
