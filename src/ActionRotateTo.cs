/*
 * Rotates a target toward fixed world Euler angles over a duration. startAction subtracts the
 * angles read at start from the target, component by component. setActionCompletion then moves
 * along that difference by the given fraction and writes eulerAngles.
 */
using UnityEngine;

public class ActionRotateTo : ActionBase {

	// Use this for initialization
	public ActionRotateTo()
	{
		
	}

	private float _magnitudeDistance;
	private float _magnitudeDisplacement;
	Vector3 _startAngle = Vector3.zero;
	Vector3 _destinationAngle = Vector3.zero;
	public Vector3 _rotateByAngle = Vector3.zero;
	Vector3 _normalizedAngle = Vector3.zero;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		updateAction();
	}
	
	public new static ActionRotateTo create( GameObject parentObject, GameObject targetObject, Vector3 endAngle, float duration)
	{
		if(targetObject==null)
			return null;
		GameObject actObj = ActionBase.createActionObjectWith("ActionRotateTo", parentObject);
		ActionRotateTo a = actObj.AddComponent(typeof(ActionRotateTo)) as ActionRotateTo;
		a.createAction(targetObject, endAngle, duration);
		a.AutoReleaseCallback = a.autoReleaseAfterCompletion;
		
		return a;
	}
	
	protected void createAction( GameObject targetObject,  Vector3 endAngle, float duration)
	{
		this._targetObject = targetObject;
		_rotateByAngle = endAngle;
		_duration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();

		_startAngle = _targetObject.transform.eulerAngles;
		// Components are subtracted as plain numbers with no wraparound: a start y of 350 and a
		// target y of 10 give -340, so the turn runs back through 180 rather than forward by 20.
		_destinationAngle = _rotateByAngle -_startAngle;
		_rateOfCompletion = 1/_duration;
		
		// When the start and target angles match, the length is 0 and is replaced by 1, so the
		// division is skipped and nothing turns.
		_magnitudeDistance = Mathf.Sqrt(Vector3.SqrMagnitude( _destinationAngle));
		if(_magnitudeDistance==0)
			_magnitudeDistance = 1;
		else _normalizedAngle = _destinationAngle/_magnitudeDistance;

		_magnitudeDisplacement = 0;
		_completion = 0;
	}
	
	public override void setActionCompletion(float magnitude)
	{
		_magnitudeDisplacement = magnitude;
		Vector3 pos = Vector3.zero;
		if(_magnitudeDisplacement>0)
		{			
			pos = _startAngle +  (_normalizedAngle*(_magnitudeDistance*_magnitudeDisplacement));
			_targetObject.transform.eulerAngles = pos;
			}
	}
}
