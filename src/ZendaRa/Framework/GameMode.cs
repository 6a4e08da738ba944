/// <summary>
/// Lists the two game modes, arcade and rush.
/// </summary>
public enum GameMode
{
    ArcadeMode,
    RushMode
}
