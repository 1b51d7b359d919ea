/// <summary>
/// Campaign stages come first: a stage is the index of its continue sprite.
/// </summary>
public enum Level
{
	Austria,
	GameIntro,
	Menu
}
