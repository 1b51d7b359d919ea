/// <summary>
/// Debug output switches; Exception gates the unreadable save warning.
/// </summary>
public static class DebuggerLog
{
	public static bool Menu = true;
	public static bool Exception = true;
}
