/*
 * Wraps another action and drives it along an exponential curve, using the same per-frame flow as
 * the other ease actions.
 */
using UnityEngine;

public class ActionEaseExpontential : ActionEase
{
	
	// b. Update the action states and their respective times
	// Each Action can run for specified time Eg: Bezier, EaseActions etc
	// Timings for all such Actions are updated here.
	void Update ()
	{
		updateAction();
	}

	public static ActionEaseExpontential create(GameObject parentObject, ActionBase actionToEase ,ActionEaseType easeType)
	{
		GameObject actionObject = createActionObjectWith("ActionEaseExpontential", parentObject);
		ActionEaseExpontential actionEaseExpontential = actionObject.AddComponent<ActionEaseExpontential>() as ActionEaseExpontential; 
		actionEaseExpontential.createAction(actionToEase, easeType);
		actionEaseExpontential.AutoReleaseCallback = actionEaseExpontential.autoReleaseAfterCompletion;
		return actionEaseExpontential;
	}

	protected override void calculateEaseActionCompletion ()
	{		
		float newValue= 0;
		switch(_actionEaseType)
		{
		case ActionEaseType.ActionEaseIn:			
			// Example at ratio 0.5: 2^-5 − 0.001 = 0.03025. At ratio 1 this gives 0.999; the exact
			// 1 is set by the final step in updateAction.
			newValue = (_easeActionTimeRatio) == 0 ? 0 : Mathf.Pow(2, 10 * ((_easeActionTimeRatio)/1 - 1)) - 0.001f;
			_easeActionCompletion =  newValue;
			break;
		case ActionEaseType.ActionEaseOut:
			// Example at ratio 0.5: 1 − 2^-5 = 0.96875, so most of the motion happens early.
			newValue = (_easeActionTimeRatio) == 1 ? 1 : (-1 * Mathf.Pow(2, -10 * ((_easeActionTimeRatio)/1)) + 1);
			_easeActionCompletion = newValue;
			break;
		case ActionEaseType.ActionEaseInOut:
			// Example at ratio 0.25: 0.5 × 2^-5 ≈ 0.0156. At 0.5 both branches give 0.5, so the
			// two halves meet without a jump.
			if(_easeActionTimeRatio <= 0.5)
			{
				newValue = 0.5f * Mathf.Pow(2, 10 * (2 * _easeActionTimeRatio - 1));
				
			}
			else
			{
				newValue = 0.5f * (-1 * Mathf.Pow(2, -10 * (2 * _easeActionTimeRatio - 1)) + 2);
			}			
			_easeActionCompletion =  newValue;
			break;
		}
	}
}
