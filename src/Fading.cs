/*
 * Draws full-screen overlays in OnGUI: a fade texture whose alpha moves by fadeDir × 1.8 per
 * second, and a red texture that slowly appears. alpha starts at 1 with fadeDir -1, so the screen
 * fades in from the texture when the scene starts, and drawing stops once alpha reaches 0.
 */
using UnityEngine;

public class Fading : MonoBehaviour {

    private float fadeSpeed = 1.8f;
    private float fadeOutSpeed = 0.8f;
    private int drawDepth = -1000;
    private float alpha = 1.0f;
    private float fadeDir = -1;
    private float redFadeDir = 0.02f;

    public Texture2D fadeOutTexture;
    public Texture2D redDotTexture;

    bool b_Fading = true;

    float redAlpha;
    bool b_RedFading;


    void OnGUI()
    {
        if (b_Fading)
        {
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);

            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);

            // Only a fade down to 0 turns itself off; a fade toward 1 stays drawn. After that,
            // BeginFade alone draws nothing until SetFadeState(true) is called.
            if (alpha <= 0)
            {
                SetFadeState(false);
            }
        }

        if (b_RedFading)
        {
            // Grows by 0.02 × 1.8 = 0.036 per second until it passes 0.1 (about 2.8 s), then
            // holds; SetRedFadeState(false) resets it to 0.
            if (redAlpha < 0.1f)
            {
                redAlpha += redFadeDir * fadeSpeed * Time.deltaTime;
                redAlpha = Mathf.Clamp01(redAlpha);
            }
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, redAlpha);
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), redDotTexture);
        }
    }

    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return (fadeOutSpeed);
    }

    public void SetFadeState(bool state)
    {
        b_Fading = state;
    }

    public void SetRedFadeState(bool state)
    {
        b_RedFading = state;
        if (!state)
        {
            redAlpha = 0.0f;
        }
    }

    public void TimeAlert(float direction)
    {
        fadeDir = direction;
    }
}
