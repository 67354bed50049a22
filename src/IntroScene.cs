/*
 * Runs the opening sequence of the intro scene. Awake hides the intro animation, skip button and
 * progress bar. Start finds the object named "Fading", enlarges the black background and starts a
 * coroutine. The coroutine fades out, swaps the warning for the animation and skip button, then
 * fades back in.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IntroScene : MonoBehaviour
{
    public GameObject obj_warning;

    public GameObject obj_Intro_Animation;
    public GameObject obj_Skip_Btn;

    public GameObject obj_PrograssBar;

    public Image img_Black_BG;
    private Fading g_FadingScript;

    void Awake()
    {
        obj_Intro_Animation.SetActive(false);
        obj_Skip_Btn.SetActive(false);

        obj_PrograssBar.SetActive(false);
    }

    void Start ()
    {
        g_FadingScript = GameObject.Find("Fading").GetComponent("Fading") as Fading;

        // Sets the background to 150% of the screen in each dimension, so it covers the screen
        // with margin; e.g. 1920x1080 gives 2880x1620.
        img_Black_BG.rectTransform.sizeDelta = new Vector2(Screen.width + Screen.width * 0.5f, Screen.height + Screen.height * 0.5f);


        IntroStart();

    }

    private void IntroStart()
    {

        StartCoroutine(introCoroutionStart());
    }

    IEnumerator introCoroutionStart()
    {
        float fadeTime = g_FadingScript.BeginFade(1);   // Fade Out
        g_FadingScript.SetFadeState(true);
        // Waits the full fade duration returned by BeginFade, so the warning is hidden only once
        // the screen is dark.
        yield return new WaitForSeconds(fadeTime);

        obj_warning.SetActive(false);

        obj_Intro_Animation.SetActive(true);
        obj_Skip_Btn.SetActive(true);
        
        yield return new WaitForSeconds(0.3f);
        g_FadingScript.BeginFade(-1);   // Fade In

    }
}
