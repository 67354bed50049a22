/// <summary>
/// Picks a text of the result screen: the first, or the second when asked for.
/// </summary>
public class CheckTextLanguage
{
    public string GetTextOpenLangauge(bool second, string firstText, string secondText)
    {
        return second ? secondText : firstText;
    }
}
