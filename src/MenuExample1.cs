/*
 * Menu screen that ignores button clicks until its entry animation has finished, then loads the
 * gameplay screen when the button named Play is released.
 */
using UnityEngine;

public class MenuExample1 : MenuItemManager {

	bool mbAcceptClick;
	// Use this for initialization
	
	void Start () {
		mbAcceptClick = false;
		init();
	}

	public override void ButtonClickedName(string strButtonName)
	{
		if(!mbAcceptClick)
			return;
		// The name is matched against the GameObject name that MenuButton passes in.
		if (strButtonName == "Play")
		{
			// Load Gameplay
			MenuScreenManager.Instance.LoadScreen("GameplayHandler");
		}
	}
	
	public override void OnEntryAnimCompleted()
	{
		mbAcceptClick = true;
	}
	
	public override void OnExitAnimCompleted()
	{
		base.OnExitAnimCompleted();
	}
}
