/// <summary>
/// Layout of the downloaded title banner: its original size, and the screen-height divisor for its
/// height.
/// </summary>
public class GameDeclare
{
    private static GameDeclare instance = new GameDeclare();

    public static GameDeclare Instance
    {
        get { return instance; }
    }

    public int n_TitleBannerOriginalWidth = 1080;
    public int n_TitleBannerOriginalHeight = 480;
    public int n_TitleBannerYAxisTerm = 4;
}
