using UnityEngine;

public class ActionSequence : ActionBase
{
	ActionBase[] arrActions;
	int actionIndex;
	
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
	
	public static ActionSequence create(GameObject parentObject, params ActionBase[] actions)
	{
		GameObject actionObject = createActionObjectWith("ActionSequence", parentObject);
		ActionSequence actionSequence = actionObject.AddComponent<ActionSequence>() as ActionSequence;
		actionSequence.createAction(actions);
		actionSequence.AutoReleaseCallback = actionSequence.autoReleaseAfterCompletion;
		actionSequence._isTimeRelatedAction = false;
		return actionSequence;
	}
	
	void createAction(params ActionBase[] actions)
	{
		this.arrActions = actions;
		
		foreach(ActionBase action in this.arrActions)
		{
			action.ActionCompleteCallback = onActionCompleteCallBack;
			action.AutoReleaseCallback = null;
		}
		
	}
	
	// c. Start the required Actions
	public override void startAction()
	{
		base.startAction();
		actionIndex = 0;
		arrActions[this.actionIndex].startAction();
	}
	
	// e. On Complete of any action, this callback will be called and so as the list of actions
	private void onActionCompleteCallBack()
	{
		if(++actionIndex == arrActions.Length)
		{
			actionCompleted();
		}
		else
		{
			arrActions[this.actionIndex].startAction();
		}
	}
	
	public override void pauseAction()
	{
		base.pauseAction();
		arrActions[actionIndex].pauseAction();
	}
	
	public override void resumeAction()
	{
		base.resumeAction();
		arrActions[actionIndex].resumeAction();
	}
	
	public override void autoReleaseAfterCompletion()
	{
		foreach(ActionBase action in arrActions)
		{
			action.autoReleaseAfterCompletion();
		}
		base.autoReleaseAfterCompletion();
	}
}
