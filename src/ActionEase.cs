using UnityEngine;
using System;

public class ActionEase : ActionBase
{
	protected ActionBase _targetAction;
	protected float _easeActionCompletion;
	protected float _easeActionTime;
	protected float _easeActionTimeRatio;
	
	protected ActionEaseType _actionEaseType = ActionEaseType.ActionEaseInOut;
	
	void Start ()
	{
		
	}
	
	protected virtual void createAction(ActionBase actionToEase, ActionEaseType easeType)
	{
		_targetAction = actionToEase;
		_actionEaseType = easeType;
		_targetAction.AutoReleaseCallback = null;
		_targetAction.ActionCompleteCallback = this.actionCompleted;
		_targetAction._isTimeRelatedAction = false;//set the time mode related value to false because we are going to update the completion in Updateaction method
		_duration = _targetAction._duration;
		_rateOfCompletion = 1/_duration;
	}
	
	public override void startAction()
	{
		base.startAction();
		_easeActionTime 			= 0;
		_completion 				= 0;
		_easeActionCompletion 		= 0;
		_targetAction.startAction();
		
	}

	// b. Update the action states and their respective times
	// Each Action can run for specified time Eg: Bezier, EaseActions etc
	// Timings for all such Actions are updated here.
	protected override void updateAction()
	{
		if(_actionState == ActionState.ActionRunning)
		{
		
		
		_easeActionTime += Time.deltaTime;
		_easeActionTimeRatio = _easeActionTime/_duration;
		
		_completion += Time.deltaTime * _rateOfCompletion;

		
		calculateEaseActionCompletion();
			
		_targetAction.setActionCompletion(_easeActionCompletion);
		
		if(_completion >= 1)
		{
			_completion = 1;
			_easeActionCompletion = 1.0f;
			_targetAction.setActionCompletion(_completion);
			actionCompleted();
			
		}
		}
	}
	
	protected virtual void calculateEaseActionCompletion()
	{
		switch (_actionEaseType) 
		{
		case ActionEaseType.ActionEaseIn:			
			break;
		case ActionEaseType.ActionEaseOut:			
			break;
		case ActionEaseType.ActionEaseInOut:			
			break;
		}
	}
	
	
	public override void pauseAction()
	{
		base.pauseAction();
		if(_targetAction != null)
		{
			_targetAction.pauseAction();
		}
	}
	
	public override void resumeAction()
	{
		base.resumeAction();
		if(_targetAction != null)
		{
			_targetAction.resumeAction();
		}
	}
	
	public override void actionCompleted()
	{
		base.actionCompleted();
	}
	
	public override void autoReleaseAfterCompletion()
	{
		if(_targetAction != null)
		{
			_targetAction.autoReleaseAfterCompletion();
		}
		base.autoReleaseAfterCompletion();
	}
	
}
