/*
 * Menu screen that starts with clicks blocked and accepts them once its entry animation completes.
 */
using UnityEngine;

public class MenuHandler2 : MenuItemManager {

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
	
		if (strButtonName == "Button3")
		{
		}
	}
	
	public override void OnEntryAnimCompleted()
	{
		mbAcceptClick = true;
	}
}
