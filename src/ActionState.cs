/// <summary>
/// An action's states: idle until started, then running or paused, then completed.
/// </summary>
public enum ActionState {
	ActionIdle,
	ActionRunning,
	ActionPaused,
	ActionCompleted
}
