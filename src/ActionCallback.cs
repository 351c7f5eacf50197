using UnityEngine;

public class ActionCallback : ActionBase {

	public delegate void CallBackDelegate();

	CallBackDelegate _callBack;

	public static ActionCallback create(GameObject parentObject, CallBackDelegate callBack)
	{
		GameObject actionObject = createActionObjectWith("ActionCallback", parentObject);
		ActionCallback actionCallback = actionObject.AddComponent<ActionCallback>() as ActionCallback;
		actionCallback._callBack = callBack;
		actionCallback.AutoReleaseCallback = actionCallback.autoReleaseAfterCompletion;
		return actionCallback;
	}

	// The callback is called as soon as the action starts, and the action is over
	public override void startAction()
	{
		base.startAction();
		if(_callBack != null)
			_callBack();
		actionCompleted();
	}
}
