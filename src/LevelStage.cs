/// <summary>
/// Stages; LoadNextStage appends the stage name after the level name.
/// </summary>
public enum LevelStage
{
	Intro
}
