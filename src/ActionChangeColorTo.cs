/*
 * Animates the color of a target's SpriteRenderer, or of its TextMesh when it has no
 * SpriteRenderer, toward a fixed end color over a duration. create stores the target, the end
 * color and the duration. startAction samples the current color and splits the change into a
 * direction and a length in RGBA space. setActionCompletion then places the color along that
 * straight line by a completion fraction.
 */
using UnityEngine;

public class ActionChangeColorTo : ActionBase {

	float _magnitudeDistance;
	float _magnitudeDisplacement;
	Color _startColor = Color.clear;
	Color _destinationColor = Color.clear;
	public Color _changeByColor = Color.clear;
	Color _normalizedColor = Color.clear;
	public ActionChangeColorTo()
	{

	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		updateAction();
	}
	
	public new static ActionChangeColorTo create( GameObject parentObject, GameObject targetObject, Vector4 endColor, float duration)
	{
		if(targetObject==null)
			return null;
		GameObject actObj = ActionBase.createActionObjectWith("ActionChangeColorTo", parentObject);
		ActionChangeColorTo a = actObj.AddComponent(typeof(ActionChangeColorTo)) as ActionChangeColorTo;
		a.createAction(targetObject, endColor, duration);
		a.AutoReleaseCallback = a.autoReleaseAfterCompletion;
		
		return a;
	}

	protected void createAction( GameObject targetObject,  Color endColor, float duration)
	{
		_targetObject = targetObject;
		// The end color is given on a 0 to 255 scale and brought into Unity's 0 to 1 range, so
		// (255, 0, 0, 255) becomes (1, 0, 0, 1).
		_changeByColor = endColor/255;
		_duration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();
		if(_targetObject.GetComponent<SpriteRenderer>()!=null)
		{
			_startColor = _targetObject.GetComponent<SpriteRenderer>().color;
		}
		else if(_targetObject.GetComponent<TextMesh>()!=null)
		{
			_startColor =_targetObject.GetComponent<TextMesh>().color;
		}
		// This holds the difference still to travel, not the target: from white (1,1,1,1) to red
		// (1,0,0,1) it is (0,-1,-1,0), with a length of about 1.414.
		_destinationColor = _changeByColor -_startColor;
		_rateOfCompletion = 1/_duration;
		_magnitudeDistance = Mathf.Sqrt(Vector4.SqrMagnitude( new Vector4(_destinationColor.r , _destinationColor.g, _destinationColor.b, _destinationColor.a)));
		// With no change the direction stays all zero and the length becomes 1, so the division is
		// avoided and the color never moves.
		if(_magnitudeDistance==0)
			_magnitudeDistance = 1;
		else _normalizedColor = _destinationColor/_magnitudeDistance;

		_magnitudeDisplacement = 0;
		_completion = 0;
	}
	
	public override void setActionCompletion(float magnitude)
	{
		_magnitudeDisplacement = magnitude;
		Color col = Color.clear;
		if(_magnitudeDisplacement>0)
		{
			// In the white-to-red example, fraction 0.5 gives (1, 0.5, 0.5, 1); fractions of 0 or
			// less write nothing.
			col = _startColor +  (_normalizedColor*(_magnitudeDistance*_magnitudeDisplacement));
			if(_targetObject.GetComponent<SpriteRenderer>()!=null)
			{
				_targetObject.GetComponent<SpriteRenderer>().color = col;
			}
			else if(_targetObject.GetComponent<TextMesh>()!=null)
			{			
				_targetObject.GetComponent<TextMesh>().color = col;
			}
		}
	}
}
