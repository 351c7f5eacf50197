/*
 * Animates the floating near-miss bonus text that Carmove spawns: the text drifts up 10 units with
 * a random sideways offset and tilts at random over 0.8 s, and then the object destroys itself.
 */
using UnityEngine;

public class NearMiss : MonoBehaviour {
	// Use this for initialization
	void Start () {
		ActionMoveBy moveUp = ActionMoveBy.create (gameObject, gameObject, new Vector3 (Random.Range (-6, 7), 10, 0), 0.8f);
		ActionRotateBy RotateZ = ActionRotateBy.create (gameObject, gameObject, new Vector3 (0, 0, Random.Range (-90, 90)), 0.8f);
		ActionCallback callback = ActionCallback.create (gameObject, new ActionCallback.CallBackDelegate (DestroyNearMiss));
		// The spawn action runs the move and the tilt together; the sequence then calls the
		// destroy callback only after both have finished.
		ActionSpawn actionSpawn = ActionSpawn.create (gameObject, new ActionBase[]{ moveUp, RotateZ });
		ActionSequence actionSequence = ActionSequence.create (gameObject, new ActionBase[]{ actionSpawn, callback });
		actionSequence.startAction ();
	}
	private void DestroyNearMiss ()
	{
		Destroy (gameObject);
	
	}
}
