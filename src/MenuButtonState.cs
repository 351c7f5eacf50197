/// <summary>
/// Names the states a menu button can be in; only the normal state is defined.
/// </summary>
public enum MenuButtonState {
	BUTTON_STATE_NORMAL
}
