/// <summary>
/// Index of the Home button in cManagerMainScene._BottomButtonList.
/// </summary>
public static class BUTTON_CHANGE_NUMBER
{
    public const int Home = (int)_eScenePlace.Home;
}
