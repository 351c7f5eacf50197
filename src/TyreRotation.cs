/*
 * Spins a wheel about z by a third of its parent car's speed each frame, except while paused.
 */
using UnityEngine;

public class TyreRotation : MonoBehaviour {

	public GameObject _goPlayer;
	float RSpeed;
	void Update ()
	{
		_goPlayer=transform.parent.gameObject;
		if(_goPlayer!=null)
			RSpeed=_goPlayer.GetComponent<Carmove>()._fCarSpeed;
		if(!Camera.main.GetComponent<CamarFollowing>().mbPause)
			transform.Rotate(new Vector3(0,0,-RSpeed/3));
	}
		
}
