/*
 * Groups a menu screen's child items and reports when all of their animations have finished. It
 * then runs the entry or exit callback, depending on whether StartExitAnim was called.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuItemManager : Menu
{
	public List<GameObject> _menuList = new List<GameObject>();
	bool mbExit = false;
	
	// Use this for initialization
	void Start () 
    {
        
	}

	public override void init()
	{
		AddMenuItemsToList();
	}

    void AddMenuItemsToList()
    {		
		// Only direct children are added. Each call appends them again, because the list is not
		// cleared here.
		foreach (Transform tfChild in gameObject.transform)
		{	
			_menuList.Add(tfChild.gameObject);
		}
    }

	public virtual void OnEntryAnimCompleted()
	{
	}

	public virtual void OnExitAnimCompleted()
	{
		MenuScreenManager.Instance.DestroyObjectCompletely(gameObject);
	}

	override public void CheckAnimComplete()
	{
		// An empty list counts as complete.
		int iIsItComplete = 1;
		foreach (GameObject go in _menuList)
		{
			if (go.GetComponent<Menu>().GetActionCount() != 0)
				iIsItComplete = 0;
		}

		if (iIsItComplete == 1)
		{
			if (mbExit == false)
			{
				OnEntryAnimCompleted();
			}
			else
			{
				mbExit = false;
				OnExitAnimCompleted();
			}
		}
	}

	public void StartExitAnim()
	{
		mbExit = true;
		foreach (GameObject go in _menuList)
		{
			go.GetComponent<MenuExitAnimation>().ExitAnim();
		}
	}
}
