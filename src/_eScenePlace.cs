/// <summary>
/// Places of the main scene; 0-6 index the bottom buttons and scroll pages.
/// </summary>
public enum _eScenePlace
{
    Barteria = 0,
    Home = 1,
    Bar = 2,
    MushRoom = 3,
    Farm = 4,
    Job = 5,
    Shop = 6,
    Achievement = 7
}
