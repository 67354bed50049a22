/// <summary>
/// Texts of the character result screen, one per GachaKind.
/// </summary>
public static class TextLanguageData
{
    /// <summary>
    /// Each array is indexed by GachaKind and holds three entries, so a new kind needs an entry in
    /// all four.
    /// </summary>
    public static string[] MinionText = { "Character", "Premium Character", "Season Character" };
    public static string[] MinionSeasonText = { "Character", "Premium Character", "Season Character" };
    public static string[] MinionCharacterCongraturationText = { "You got a new character!", "You got a premium character!", "You got a season character!" };
    public static string[] MinionSPECIALCongraturationText = { "You got a new character!", "You got a special character!", "You got a special character!" };
}
