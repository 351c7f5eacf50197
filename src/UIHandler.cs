/*
 * Keeps one screen on show. Start sets mInstance and creates the first prefab in the array.
 * ShowScreen destroys the current copy and instantiates the prefab whose name matches; an unknown
 * name leaves no screen on show.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour
{
	public static UIHandler mInstance;
	public GameObject[] _arrUIScreen;
	GameObject mgoScreen;

	// Use this for initialization
	void Start ()
	{
		mInstance = this;
		CreateScreen(_arrUIScreen[0]);
	}

	public static void ShowScreen(string str)
	{
		mInstance.LoadScreen(str);
	}

	void LoadScreen(string str)
	{
		if(mgoScreen!=null)
		{
			Destroy(mgoScreen);
			mgoScreen=null;
		}
		for (int i = 0; i < _arrUIScreen.Length; i ++)
		{
			if (str == _arrUIScreen[i].name)
			{
				CreateScreen(_arrUIScreen[i]);
				return;
			}
		}
	}

	void CreateScreen(GameObject obj)
	{
		mgoScreen = (GameObject)Instantiate(obj);
	}
}
