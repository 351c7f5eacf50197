using UnityEngine;

public class ActionEaseCubic : ActionEase
{
	
	void Start ()
	{
		
	}

	// b. Update the action states and their respective times
	// Each Action can run for specified time Eg: Bezier, EaseActions etc
	// Timings for all such Actions are updated here.
	void Update ()
	{
		updateAction();
	}
	
	public static ActionEaseCubic create(GameObject parentObject, ActionBase actionToEase ,ActionEaseType easeType)
	{
		GameObject actionObject = createActionObjectWith("ActionEaseCubic", parentObject);
		ActionEaseCubic actionEaseCubic = actionObject.AddComponent<ActionEaseCubic>() as ActionEaseCubic; 
		actionEaseCubic.createAction(actionToEase, easeType);
		actionEaseCubic.AutoReleaseCallback = actionEaseCubic.autoReleaseAfterCompletion;
		return actionEaseCubic;
	}

	protected override void calculateEaseActionCompletion ()
	{
		switch(_actionEaseType)
		{
		case ActionEaseType.ActionEaseIn:			
			_easeActionCompletion = Mathf.Pow(_easeActionTimeRatio, 3);
			break;
		case ActionEaseType.ActionEaseOut:			
			_easeActionCompletion = Mathf.Pow(_easeActionTimeRatio - 1, 3) + 1;
			break;
		case ActionEaseType.ActionEaseInOut:			
			if(_easeActionTimeRatio <= 0.5)
			{
				_easeActionCompletion = 0.5f * Mathf.Pow(2*_easeActionTimeRatio, 3);
			}
			else
			{
				_easeActionCompletion = 1 - 0.5f*Mathf.Pow(2*(1-_easeActionTimeRatio), 3);
			}
			
			break;
		}
	}
}
