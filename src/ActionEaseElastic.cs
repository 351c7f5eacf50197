/*
 * Wraps another action and drives it along an elastic curve that overshoots and settles. The
 * inherited updateAction, called every frame from Update, turns elapsed time into a linear ratio;
 * calculateEaseActionCompletion maps that ratio through the curve, and the result is pushed into
 * the wrapped action with setActionCompletion. The create overloads build the host object, attach
 * this component, hand over the wrapped action and set this action to release itself after
 * completion.
 */
using UnityEngine;

public class ActionEaseElastic : ActionEase
{
	/// <summary>
	/// Sets the oscillation period in time-ratio units; smaller values give more and faster
	/// wobbles, and a quarter of it is used as the phase offset.
	/// </summary>
	public float _elasticRatio = 0.3f;
	// b. Update the action states and their respective times
	// Each Action can run for specified time Eg: Bezier, EaseActions etc
	// Timings for all such Actions are updated here.
	void Update ()
	{
		updateAction();
	}
	
	public static ActionEaseElastic create(GameObject parentObject, ActionBase actionToEase ,ActionEaseType easeType)
	{
		GameObject actionObject = createActionObjectWith("ActionEaseElastic", parentObject);
		// The second overload calls this one first, so the wrapped action is linked before
		// _elasticRatio is changed.
		ActionEaseElastic actionEaseElastic = actionObject.AddComponent<ActionEaseElastic>() as ActionEaseElastic; 
		actionEaseElastic.createAction(actionToEase, easeType);
		actionEaseElastic.AutoReleaseCallback = actionEaseElastic.autoReleaseAfterCompletion;
		return actionEaseElastic;
	}
	
	public static ActionEaseElastic create(GameObject parentObject, ActionBase actionToEase ,ActionEaseType easeType, float _elasticRatio)
	{
		ActionEaseElastic actionEaseElastic = create(parentObject, actionToEase ,easeType);
		// Can be changed at any time before or during the run, because the curve reads
		// _elasticRatio on every frame.
		actionEaseElastic._elasticRatio = _elasticRatio;
		return actionEaseElastic;
	}
	
	protected override void calculateEaseActionCompletion ()
	{		
		float newValue= 0;
		float difference = 0;
		switch(_actionEaseType)
		{
		case ActionEaseType.ActionEaseIn:			
			difference = _easeActionTimeRatio;
			// Both ends return the ratio itself, so the curve is pinned to exactly 0 and 1 there.
			if(_easeActionTimeRatio == 0 || _easeActionTimeRatio == 1)
			{
				newValue = _easeActionTimeRatio;
			}
			else
			{
				float easeActionPeriod = _elasticRatio / 4.0f;
				difference -= 1;
				// Example with _elasticRatio 0.3 at ratio 0.5: difference is -0.5 and the sine
				// term is about 0.5, so the result is -0.03125 × 0.5 ≈ -0.016. Values can dip
				// below 0 before the final rise.
				newValue =  -1*Mathf.Pow(2.0f , (10.0f * difference)) * Mathf.Sin((difference - easeActionPeriod) * (2 * Mathf.PI) / _elasticRatio);
				
			}
			
			
			_easeActionCompletion =  newValue;
			break;
		case ActionEaseType.ActionEaseOut:
			difference = _easeActionTimeRatio;
			if(_easeActionTimeRatio == 0 || _easeActionTimeRatio == 1)
			{
				newValue = _easeActionTimeRatio;
			}
			else
			{
				float easeActionPeriod = _elasticRatio / 4.0f;
				// Example with _elasticRatio 0.3 at ratio 0.5: 2^-5 × sin(≈5π/6) + 1 ≈ 1.016, so
				// the wrapped action overshoots past 1 before settling.
				newValue = Mathf.Pow(2.0f , (-10 * difference)) * Mathf.Sin((difference - easeActionPeriod) * (2 * Mathf.PI) / _elasticRatio) + 1.0f;
				
			}
			
			
			_easeActionCompletion = newValue;
			break;
		case ActionEaseType.ActionEaseInOut:
			
			if(_easeActionTimeRatio == 0 || _easeActionTimeRatio == 1)
			{
				newValue = _easeActionTimeRatio;
			}
			else
			{
				// The ratio is stretched to the range -1 to 1, so the first half uses the damped
				// ease-in wave scaled by 0.5 and the second half uses the ease-out wave scaled by
				// 0.5 and raised to end near 1.
				difference = 2*_easeActionTimeRatio;
				float easeActionPeriod = _elasticRatio / 4.0f;
				difference -= 1;
				if (difference < 0)
					newValue = -0.5f * Mathf.Pow(2.0f , (10 * difference)) * Mathf.Sin( (difference - easeActionPeriod) * (2 * Mathf.PI) / _elasticRatio);
				else 
                    newValue = Mathf.Pow(2.0f , (-10 * difference)) * Mathf.Sin( (difference - easeActionPeriod) * (2 * Mathf.PI) / _elasticRatio ) * 0.5f + 1;
			}
			
			_easeActionCompletion =  newValue;
			break;
		}
	}
}
