/*
 * Keeps a list of menu screens instantiated from the prefabs in _arrUIMenuScreen, and shows the
 * first prefab at Start. LoadScreen starts the exit animation on every open screen and stores the
 * next screen's name. Each screen that finishes exiting calls DestroyObjectCompletely, which
 * destroys it; the first such call also instantiates the stored screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuScreenManager : MonoBehaviour 
{
	public static MenuScreenManager mInstance;
	public GameObject[] _arrUIMenuScreen;
	string mStrNextScreen;
	public List<GameObject> mgoUIList = new List<GameObject>();

	public static MenuScreenManager Instance
	{
		get
		{
			return mInstance;
		}
	}

	// Use this for initialization
	void Start () 
	{
		mInstance = this;
		CreateObject(_arrUIMenuScreen[0]);
	}

	public void LoadScreen(string str)
	{
		DestroyAllObject();
		mStrNextScreen = str;
	}

	public void PushScreen(string str)
	{
		for (int i = 0; i < _arrUIMenuScreen.Length; i ++)
		{
			if (str == _arrUIMenuScreen[i].name)
			{
				CreateObject(_arrUIMenuScreen[i]);
				return;
			}
		}
	}

	public void PopScreen(string str)
	{
		for (int i = mgoUIList.Count - 1; i >= 0; i--)
		{
			// Instantiate names each copy after its prefab plus "(Clone)", and the search runs
			// from the end, so this finds the newest copy of that prefab.
			if (mgoUIList[i].name == str + "(Clone)")
			{
				DestroyObject(mgoUIList[i]);
				return;
			}
		}
	}
		
	void CreateObject(GameObject obj)
	{
		GameObject goNew = (GameObject)Instantiate(obj);
		mgoUIList.Add(goNew);
	}

	void DestroyObject(GameObject obj)
	{
		obj.GetComponent<MenuItemManager>().StartExitAnim();
	}	

	void DestroyAllObject()
	{
		for (int i = 0; i < mgoUIList.Count; i++)
		{
			DestroyObject(mgoUIList[i]);
		}
	}

	public void DestroyObjectCompletely(GameObject obj)
	{
		mgoUIList.Remove(obj);
		Destroy(obj);
		for (int i = 0; i < _arrUIMenuScreen.Length; i ++)
		{
			if (mStrNextScreen == _arrUIMenuScreen[i].name)
			{
				// The name is cleared before creating the screen, so screens that finish exiting
				// later do not create it again.
				mStrNextScreen = null;
				CreateObject(_arrUIMenuScreen[i]);
				return;
			}
		}
	}
}
