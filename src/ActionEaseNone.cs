/*
 * Drives another action linearly: each running frame it advances a completion fraction by elapsed
 * time and passes it to the wrapped action's setActionCompletion.
 */
using UnityEngine;

public class ActionEaseNone : ActionEase {
	


	public ActionEaseNone()
	{

	}
	// Use this for initialization
	void Start () {
	
	}
	
	public new static ActionEaseNone create( GameObject parentObject, ActionBase actionToEase, ActionEaseType easeType)
	{
		GameObject actObj = ActionBase.createActionObjectWith("ActionEaseNone", parentObject);
		ActionEaseNone ea = actObj.AddComponent(typeof(ActionEaseNone)) as ActionEaseNone;
		ea.createAction(actionToEase, easeType);
		ea.AutoReleaseCallback = ea.autoReleaseAfterCompletion;
		
		return ea;
	}
	// Update is called once per frame
	void Update () {
		if(_actionState == ActionState.ActionRunning)
		{
			_completion += Time.deltaTime*_rateOfCompletion;
			_targetAction.setActionCompletion(_completion);
			// An overshoot such as 1.02 is clamped and sent again, so the wrapped action lands
			// exactly on its end value before completion is signalled.
			if(_completion>=1)
			{
				_completion = 1;
				_targetAction.setActionCompletion(_completion);
				actionCompleted();
			}
		}
	}
}
