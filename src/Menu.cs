/*
 * Base for menu components: Start runs init, which plays EntryAnim, and Update forwards to
 * UpdateMenu, and subclasses can override each of these.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	int _iActionCount = 0;
	public static MenuButtonState eMenuBtnState;
	
	void Start () {
		init();
	}
	
	public virtual void init(){
		EntryAnim ();
	}

	public virtual void ButtonClickedName(string strButtonName){}
	
	void Update () {
		UpdateMenu();
	}

	public virtual void UpdateMenu(){
	}
	
	public virtual void EntryAnim(){
	}
	
	public virtual void StayAnim(){
	}
	
	public virtual void ExitAnim(){
	}

	public virtual void SetActionCount(int val)
	{
		_iActionCount+=val;
		// When the running-action count returns to zero, the parent's Menu component is told
		// through CheckAnimComplete, so the parent must have one.
		if (_iActionCount == 0)
		{
			gameObject.transform.parent.GetComponent<Menu>().CheckAnimComplete();
		
		}
	}
	
	public virtual void CheckAnimComplete(){
	}
	
	public int GetActionCount(){return _iActionCount;}

}
