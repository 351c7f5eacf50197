/*
 * Replaces the entry animation with a fixed one: snap to the start values, then move to the local
 * origin over 1 second and scale to half size over 0.5 seconds inside an ActionSequence.
 */
using UnityEngine;

public class MenuEntryAnimOverwite : MenuEntryAnimation{
	// Use this for initialization
	public override void EntryAnim () {
		_vEndPos = new Vector3(0, 0, 0);
		_vEndScale = new Vector3(0.5f, 0.5f, 0.5f);
		if(_bAdjustSizeAccordingToScreen)
		{
			_vEndScale.x *= mfResolutionFactor;
			_vEndScale.y *= mfResolutionFactor;
		}
		if(_bAdjustPositionAccordingToScreen)
		{
			_vEndPos.x *= mfResolutionFactor; 
		}
		// The snap comes before the actions are created, so their startAction measures from these
		// values.
		gameObject.transform.localPosition = _vStartPos;
		gameObject.transform.localScale = _vStartScale;
		
		
		ActionMoveTo act1 = ActionMoveTo.create(gameObject, gameObject, _vEndPos, 1);
		ActionScaleTo act2 = ActionScaleTo.create(gameObject, gameObject, _vEndScale, 0.5f);
		ActionSequence act3 = ActionSequence.create(gameObject, new ActionBase[]{act1, act2});
		act3.startAction();
	}
}
