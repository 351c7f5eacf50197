/*
 * Editor helper whose inspector flags act as one-shot buttons. Ticking one copies the object's
 * current local position, rotation, scale or color into both the start and end fields of its
 * MenuEntryAnimation and MenuExitAnimation, then clears the flag. ExecuteInEditMode lets Update do
 * this outside play mode, so a layout arranged in the scene can be captured as animation keys.
 */
using UnityEngine;
[ExecuteInEditMode]
public class MenuEdit : MonoBehaviour {

	public bool _bSetPos;
	public bool _bSetRotation;
	public bool _bSetScale;
	public bool _bSetColor;

	void Update () {
		if(_bSetPos)
		{
			// Both MenuEntryAnimation and MenuExitAnimation are expected on this same object.
			gameObject.GetComponent<MenuEntryAnimation>()._vStartPos = gameObject.transform.localPosition;
			gameObject.GetComponent<MenuEntryAnimation>()._vEndPos = gameObject.transform.localPosition;
			gameObject.GetComponent<MenuExitAnimation>()._vStartPos = gameObject.transform.localPosition;
			gameObject.GetComponent<MenuExitAnimation>()._vEndPos = gameObject.transform.localPosition;
			// Clearing the flag makes each capture happen once per tick of the checkbox.
			_bSetPos = false;
		}
		if(_bSetRotation)
		{
			gameObject.GetComponent<MenuEntryAnimation>()._vStartRotation = gameObject.transform.localEulerAngles;
			gameObject.GetComponent<MenuEntryAnimation>()._vEndRotation = gameObject.transform.localEulerAngles;
			gameObject.GetComponent<MenuExitAnimation>()._vStartRotation = gameObject.transform.localEulerAngles;
			gameObject.GetComponent<MenuExitAnimation>()._vEndRotation = gameObject.transform.localEulerAngles;
			_bSetRotation = false;
		}
		if(_bSetScale)
		{
			gameObject.GetComponent<MenuEntryAnimation>()._vStartScale = gameObject.transform.localScale;
			gameObject.GetComponent<MenuEntryAnimation>()._vEndScale = gameObject.transform.localScale;
			gameObject.GetComponent<MenuExitAnimation>()._vStartScale = gameObject.transform.localScale;
			gameObject.GetComponent<MenuExitAnimation>()._vEndScale = gameObject.transform.localScale;
			_bSetScale = false;
		}
		if(_bSetColor)
		{
			// The SpriteRenderer color wins when both components exist; with neither, nothing is
			// copied but the flag is still cleared.
			if(gameObject.GetComponent<SpriteRenderer>()!=null)
			{
				gameObject.GetComponent<MenuEntryAnimation>()._colStartColor = gameObject.GetComponent<SpriteRenderer>().color;
				gameObject.GetComponent<MenuEntryAnimation>()._colEndColor = gameObject.GetComponent<SpriteRenderer>().color;
				gameObject.GetComponent<MenuExitAnimation>()._colStartColor =gameObject.GetComponent<SpriteRenderer>().color;
				gameObject.GetComponent<MenuExitAnimation>()._colEndColor = gameObject.GetComponent<SpriteRenderer>().color;
			}
			else if(gameObject.GetComponent<TextMesh>()!=null)
			{
				gameObject.GetComponent<MenuEntryAnimation>()._colStartColor = gameObject.GetComponent<TextMesh>().color;
				gameObject.GetComponent<MenuEntryAnimation>()._colEndColor = gameObject.GetComponent<TextMesh>().color;
				gameObject.GetComponent<MenuExitAnimation>()._colStartColor = gameObject.GetComponent<TextMesh>().color;
				gameObject.GetComponent<MenuExitAnimation>()._colEndColor = gameObject.GetComponent<TextMesh>().color;
			}
			_bSetColor = false;

		}
	}
}
