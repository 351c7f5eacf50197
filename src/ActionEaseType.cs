/// <summary>
/// Names three ease kinds: in, out, and in-and-out.
/// </summary>
public enum ActionEaseType {
	ActionEaseIn,
	ActionEaseOut,
	ActionEaseInOut
}
