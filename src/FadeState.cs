/// <summary>
/// Fading.BeginFade directions: FadeIn darkens the screen (1), FadeOut clears it (-1).
/// </summary>
public enum FadeState
{
    FadeIn = 1,
    FadeOut = -1
}
