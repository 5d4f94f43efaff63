/// <summary>
/// Currencies.
/// </summary>
public enum _eMoney
{
    Momey,
    Force,
    Ruby
}
