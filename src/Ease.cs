/// <summary>
/// Easing curves; ChangeVector applies this elastic overshoot whatever is passed.
/// </summary>
public enum Ease
{
	EaseOutElastic
}
