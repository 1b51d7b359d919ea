/// <summary>
/// Pointer phases BroadcastCollider sends its Input listeners from mouse messages.
/// </summary>
public enum InputPhase
{
	InputBegan,
	InputEnded,
	InputFocusOn,
	InputFocusOff
}
