/*
 * Moves a target's local position to a fixed point over a duration, with an optional completion
 * callback set at creation. startAction turns the end point into the remaining difference from the
 * current local position. The path is therefore measured from where the object sits when the
 * action starts, not from where it was at creation.
 */
using UnityEngine;

public class ActionMoveTo : ActionBase {

	// Use this for initialization
	public ActionMoveTo()
	{
		
	}

	private float _magnitudeDistance;
	private float _magnitudeDisplacement;
	Vector3 _startPosition = Vector3.zero;
	Vector3 _destinationPosition = Vector3.zero;
	public Vector3 _moveByPosition = Vector3.zero;
	Vector3 _normalizedPosition = Vector3.zero;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		updateAction();
	}
	
	public new static ActionMoveTo create( GameObject parentObject, GameObject targetObject, Vector3 endPos, float duration, ActionBase.ActionBaseCallback callBack = null)
	{
		if(targetObject==null)
			return null;
		GameObject actObj = ActionBase.createActionObjectWith("ActionMoveTo", parentObject);
		ActionMoveTo a = actObj.AddComponent(typeof(ActionMoveTo)) as ActionMoveTo;
		a.createAction(targetObject, endPos, duration);
		a.AutoReleaseCallback = a.autoReleaseAfterCompletion;
		a.ActionCompleteCallback = callBack;
		
		return a;
	}
	
	protected void createAction( GameObject targetObject,  Vector3 endPos, float duration)
	{
		this._targetObject = targetObject;
		_moveByPosition = endPos;
		_duration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();

		_startPosition = _targetObject.transform.localPosition;
		// Start (0,0,0) and end (6,8,0) give difference (6,8,0), length 10 and direction
		// (0.6,0.8,0); equal start and end keep the direction zero and the object in place.
		_destinationPosition = _moveByPosition -_startPosition;
		_rateOfCompletion = 1/_duration;
		
		_magnitudeDistance = Mathf.Sqrt(Vector3.SqrMagnitude( _destinationPosition));
		if(_magnitudeDistance==0)
			_magnitudeDistance = 1;
		else
			_normalizedPosition = _destinationPosition/_magnitudeDistance;

		_magnitudeDisplacement = 0;
		_completion = 0;
	}
	
	public override void setActionCompletion(float magnitude)
	{
		_magnitudeDisplacement = magnitude;
		Vector3 pos = Vector3.zero;
		if(_magnitudeDisplacement>0)
		{			
			// At fraction 0.25 the example above yields (1.5,2,0), and at fraction 1 it reaches
			// the end point.
			pos = _startPosition +  (_normalizedPosition*(_magnitudeDistance*_magnitudeDisplacement));
			_targetObject.transform.localPosition = pos;
		}
	}
}
