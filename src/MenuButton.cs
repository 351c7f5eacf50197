/*
 * Sprite button that swaps between normal, clicked and disabled sprites and reports a click to the
 * parent MenuItemManager by its GameObject name. A press marks it clicked, leaving while held
 * marks it exited, and returning while held restores clicked. Release fires the click only from
 * the clicked state, so dragging off before releasing cancels it.
 */
using UnityEngine;

public class MenuButton : Menu {
	
	public ButtonState eButtonState;
	public Sprite _sprNormalStateImage;
	public Sprite _sprClickedStateImage;
	public Sprite _sprDisabledStateImage;
	public Camera _gocam;
	private Color mInitColor;
	
	void Start () {
		if(_gocam == null){
			_gocam = Camera.main;
		}
		Menu.eMenuBtnState = MenuButtonState.BUTTON_STATE_NORMAL;
		// The color seen at start is kept as the base for every tint and every reset below.
		mInitColor = gameObject.GetComponent<SpriteRenderer>().color;
		if(eButtonState != ButtonState.BUTTON_DISABLED)
		{
			gameObject.GetComponent<SpriteRenderer>().color = mInitColor;
			gameObject.GetComponent<SpriteRenderer>().sprite = _sprNormalStateImage;
			eButtonState = ButtonState.BUTTON_ENABLED ;		

		}
	}
	
	public override void UpdateMenu () {
	}
	
	
	void OnMouseDown ()
	{
		if(eButtonState != ButtonState.BUTTON_DISABLED)
		{
			// Multiplying by (1,1,1,0.7) keeps the RGB values and lowers alpha to 70 percent, so
			// an alpha of 1 becomes 0.7.
			gameObject.GetComponent<SpriteRenderer>().color = mInitColor*new Color(1, 1, 1, 0.7f);
			gameObject.GetComponent<SpriteRenderer>().sprite = _sprClickedStateImage;
			eButtonState = ButtonState.BUTTON_CLICKED;
		}
		
	}
	void OnMouseExit ()
	{
		if(eButtonState != ButtonState.BUTTON_DISABLED)
		{
			if (eButtonState == ButtonState.BUTTON_CLICKED)
				eButtonState = ButtonState.BUTTON_EXITED;
			gameObject.GetComponent<SpriteRenderer>().sprite = _sprNormalStateImage;
			gameObject.GetComponent<SpriteRenderer>().color = mInitColor;
		}
	}
	
	void OnMouseEnter()
	{
		if(eButtonState != ButtonState.BUTTON_DISABLED)
		{
			if (eButtonState == ButtonState.BUTTON_EXITED)
			{
				eButtonState = ButtonState.BUTTON_CLICKED;
				gameObject.GetComponent<SpriteRenderer>().sprite = _sprClickedStateImage;
				gameObject.GetComponent<SpriteRenderer>().color = mInitColor*new Color(1, 1, 1, 0.7f);
			}
		}
	}
	
	
	void OnMouseUp ()
	{
		if(eButtonState != ButtonState.BUTTON_DISABLED)
		{
			// Unity sends OnMouseUp to the collider that received the press even when the pointer
			// is released elsewhere, so this state check is what cancels a dragged-off press.
			if (eButtonState == ButtonState.BUTTON_CLICKED)			
				gameObject.transform.parent.GetComponent<MenuItemManager>().ButtonClickedName(gameObject.name); 
			if(eButtonState != ButtonState.BUTTON_DISABLED)
			{
				eButtonState = ButtonState.BUTTON_ENABLED;
				gameObject.GetComponent<SpriteRenderer>().sprite = _sprNormalStateImage;
				gameObject.GetComponent<SpriteRenderer>().color = mInitColor;
			}
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = _sprDisabledStateImage;		
		}
	}

	public void SetButtonEnabled(bool val)
	{
		if(val)
		{
			// Enabling only lifts a disabled state; a clicked or exited state is kept while the
			// visuals are reset.
			if(eButtonState == ButtonState.BUTTON_DISABLED)
				eButtonState = ButtonState.BUTTON_ENABLED;
			gameObject.GetComponent<SpriteRenderer>().sprite = _sprNormalStateImage;
			gameObject.GetComponent<SpriteRenderer>().color = mInitColor;
		}
		else
		{
			eButtonState = ButtonState.BUTTON_DISABLED;
			gameObject.GetComponent<SpriteRenderer>().sprite = _sprDisabledStateImage;
		}
		
	}

	public void SetButtonVisible(bool val)
	{
		if(val)
		{
			eButtonState = ButtonState.BUTTON_ENABLED;
			gameObject.GetComponent<SpriteRenderer>().sprite = _sprNormalStateImage;
			gameObject.GetComponent<SpriteRenderer>().color = mInitColor;
			
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
		else
		{
			eButtonState = ButtonState.BUTTON_DISABLED;
			gameObject.GetComponent<SpriteRenderer>().sprite = null;		
			// Turning the collider off stops all mouse events, so a hidden button cannot be
			// pressed.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
		
		
	}
}
