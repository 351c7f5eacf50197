using UnityEngine;

public class ActionBase : MonoBehaviour {

	public delegate void ActionBaseCallback();

	public ActionBaseCallback AutoReleaseCallback;
	public ActionBaseCallback ActionCompleteCallback;

	protected GameObject _targetObject;
	public float _duration;
	protected float _rateOfCompletion;
	protected float _completion;
	protected ActionState _actionState = ActionState.ActionIdle;
	public bool _isTimeRelatedAction = true;

	// a. Every action lives on its own GameObject, under the object it was created for
	protected static GameObject createActionObjectWith(string name, GameObject parentObject)
	{
		GameObject actionObject = new GameObject(name);
		if(parentObject != null)
			actionObject.transform.parent = parentObject.transform;
		return actionObject;
	}

	public virtual void startAction()
	{
		_actionState = ActionState.ActionRunning;
		SetMenuActionCount(1);
	}

	// b. Time related actions advance their completion here, from their Update
	protected virtual void updateAction()
	{
		if(_actionState == ActionState.ActionRunning && _isTimeRelatedAction)
		{
			_completion += Time.deltaTime * _rateOfCompletion;
			if(_completion > 1)
				_completion = 1;
			setActionCompletion(_completion);
			if(_completion >= 1)
				actionCompleted();
		}
	}

	public virtual void setActionCompletion(float completion)
	{
		_completion = completion;
	}

	public virtual void pauseAction()
	{
		if(_actionState == ActionState.ActionRunning)
			_actionState = ActionState.ActionPaused;
	}

	public virtual void resumeAction()
	{
		if(_actionState == ActionState.ActionPaused)
			_actionState = ActionState.ActionRunning;
	}

	public virtual void actionCompleted()
	{
		_actionState = ActionState.ActionCompleted;
		SetMenuActionCount(-1);
		if(ActionCompleteCallback != null)
			ActionCompleteCallback();
		if(AutoReleaseCallback != null)
			AutoReleaseCallback();
	}

	public virtual void autoReleaseAfterCompletion()
	{
		// an eased action is released by its ease without completing itself
		if(_actionState == ActionState.ActionRunning || _actionState == ActionState.ActionPaused)
		{
			_actionState = ActionState.ActionCompleted;
			SetMenuActionCount(-1);
		}
		Destroy(gameObject);
	}

	// The menu item the action was created under counts its running actions
	void SetMenuActionCount(int val)
	{
		if(transform.parent != null && transform.parent.GetComponent<Menu>() != null)
			transform.parent.GetComponent<Menu>().SetActionCount(val);
	}
}
