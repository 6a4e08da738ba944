public enum GameMode
{
    ArcadeMode,
    RushMode,
    StoryMode
}
