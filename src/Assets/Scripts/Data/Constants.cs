/// <summary>
/// Holds one shared integer constant, LocalTalkDataCount, set to 101.
/// </summary>
public static class Constants
{
    public const int LocalTalkDataCount = 101;
}
