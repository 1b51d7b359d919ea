/// <summary>
/// Game modes held in memory only and printed by progress.
/// </summary>
public enum GameMode
{
	Campaign
}
