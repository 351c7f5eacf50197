/*
 * Changes a target's local scale toward a fixed end scale over a duration. startAction takes the
 * difference between the end scale and the scale at that moment. setActionCompletion applies that
 * difference scaled by the given fraction, so the change is measured from the scale when the
 * action starts.
 */
using UnityEngine;

public class ActionScaleTo : ActionBase {

	// Use this for initialization
	public ActionScaleTo()
	{
		
	}

	private float _magnitudeDistance;
	private float _magnitudeDisplacement;
	Vector3 _startScale = Vector3.zero;
	Vector3 _destinationScale = Vector3.zero;
	Vector3 _scaleByScale = Vector3.zero;
	Vector3 _normalizedScale = Vector3.zero;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		updateAction();
	}
	
	public new static ActionScaleTo create( GameObject parentObject, GameObject targetObject, Vector3 endScale, float duration)
	{
		if(targetObject==null)
			return null;
		GameObject actObj = ActionBase.createActionObjectWith("ActionScaleTo", parentObject);
		ActionScaleTo a = actObj.AddComponent(typeof(ActionScaleTo)) as ActionScaleTo;
		a.createAction(targetObject, endScale, duration);
		a.AutoReleaseCallback = a.autoReleaseAfterCompletion;
		
		return a;
	}
	
	protected void createAction( GameObject targetObject,  Vector3 endScale, float duration)
	{
		this._targetObject = targetObject;
		_scaleByScale = endScale;
		_duration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();

		_startScale = _targetObject.transform.localScale;
		// Start (1,1,1) and end (0.5,0.5,0.5) give a difference of (-0.5,-0.5,-0.5), so fraction
		// 0.5 yields (0.75,0.75,0.75).
		_destinationScale = _scaleByScale -_startScale;
		_rateOfCompletion = 1/_duration;
		
		_magnitudeDistance = Mathf.Sqrt(Vector3.SqrMagnitude( _destinationScale));
		// When start and end match, the length is set to 1 and the direction stays zero, so the
		// scale is left alone.
		if(_magnitudeDistance==0)
			_magnitudeDistance = 1;
		else _normalizedScale = _destinationScale/_magnitudeDistance;

		_magnitudeDisplacement = 0;
		_completion = 0;
	}
	
	public override void setActionCompletion(float magnitude)
	{
		_magnitudeDisplacement = magnitude;
		Vector3 pos = Vector3.zero;
		if(_magnitudeDisplacement>0)
		{			
			pos = _startScale +  (_normalizedScale*(_magnitudeDistance*_magnitudeDisplacement));
			_targetObject.transform.localScale = pos;
		}
	}
}
