/*
 * Runs several actions at once and completes when every one of them has reported completion.
 * create links each child's completion callback to a shared counter.
 */
using UnityEngine;

public class ActionSpawn : ActionBase
{
	ActionBase[] arrActions;
	int actionsCompleted;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	
	public static ActionSpawn create(GameObject parentObject, params ActionBase[] actions)
	{
		GameObject actionObject = createActionObjectWith("ActionSpawn", parentObject);
		ActionSpawn actionSpawn = actionObject.AddComponent<ActionSpawn>() as ActionSpawn;
		actionSpawn.createAction(actions);
		actionSpawn.AutoReleaseCallback = actionSpawn.autoReleaseAfterCompletion;
		// Completion comes only from the children's callbacks, not from elapsed time.
		actionSpawn._isTimeRelatedAction = false;
		return actionSpawn;
	}
	
	void createAction(params ActionBase[] actions)
	{
		this.arrActions = actions;
		
		foreach(ActionBase action in this.arrActions)
		{
			action.ActionCompleteCallback = onActionCompleteCallback;
			// Children may not release themselves; autoReleaseAfterCompletion below releases them
			// together with this action.
			action.AutoReleaseCallback = null;
		}
		
	}
	
	// c. Start the required Actions
	public override void startAction()
	{
		base.startAction();
		// The counter is reset on each start, so a restarted spawn counts its children again from
		// zero.
		actionsCompleted = 0;
		
		foreach(ActionBase action in this.arrActions)
		{
			action.startAction();
		}
		
	}
	
	// e. On Complete of any action, this callback will be called and so as the list of actions
	private void onActionCompleteCallback()
	{
		// With 3 children, the third callback makes the count 3 and completes the spawn. With an
		// empty array no callback ever arrives, so this never fires.
		if(++actionsCompleted == arrActions.Length)
		{
			actionCompleted();
		}
	}
	
	public override void pauseAction()
	{
		base.pauseAction();
		foreach(ActionBase action in arrActions)
		{
			action.pauseAction();
		}
	}
	
	public override void resumeAction()
	{
		base.resumeAction();
		foreach(ActionBase action in arrActions)
		{
			action.resumeAction();
		}
	}
	
	/// <summary>
	/// Each child is released first, then the spawn itself.
	/// </summary>
	public override void autoReleaseAfterCompletion()
	{
		foreach(ActionBase action in arrActions)
		{
			action.autoReleaseAfterCompletion();
		}
		base.autoReleaseAfterCompletion();
	}
}
