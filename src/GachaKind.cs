/// <summary>
/// Kinds of character a gacha gives: normal, premium or season. The value indexes TextLanguageData.
/// </summary>
public enum GachaKind
{
    NORMAL,
    PREMIUM,
    SEASON
}
