using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		CGoogleAdsHelper.Instance.Initialize("","ca-app-pub-0000000000000000/0000000000");
		StartCoroutine(LoadGame(5.0f));
	}
	
	// Update is called once per frame
	void Update () {

	}

	IEnumerator LoadGame(float tdelay)
	{
		Debug.Log("Waiting to load game");
		yield return new WaitForSeconds(tdelay);
		Debug.Log("Waiting to load game 3 sec");
		Application.LoadLevel("gameplay");
	}
}
