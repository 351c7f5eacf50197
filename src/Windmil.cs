using UnityEngine;

public class Windmil : MonoBehaviour {

	public GameObject Flywheel;
	float RSpeed;
	private Vector3 mRotation;
	private Transform mTransform;

	// Use this for initialization
	void Start () {

		RSpeed= Random.Range(-10,10);
		mTransform =Flywheel.transform;
		mRotation =new Vector3(0, 0, RSpeed/2);
	}
	
	// Update is called once per frame
	void Update () {
		mTransform.Rotate(mRotation);
	}
}
