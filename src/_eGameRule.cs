/// <summary>
/// Scene the loading scene goes on to; each value is that scene's build index.
/// </summary>
public enum _eGameRule
{
    MainScene = 2,
    GameScene = 3,
    BallGame = 4,
    Defence = 5
}
