/*
 * Runs the intro scene. On start it schedules the crowd sound, plays or pauses the jazz track
 * according to the saved setting, sizes the orthographic camera and places the skip button.
 * Skipping, through ForcusMainPlayer or the Escape key, moves the mixer to the IntroEnd snapshot,
 * silences the crowd, hides the skip button and starts loading scene index 1 asynchronously while
 * a progress image fills. The b_Loading flag lets that skip path run only once.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using Stores;
using UnityEngine.SceneManagement;

public class IntroManager : MonoBehaviour
{

    private Fading g_FadingScript;

    public GameObject obj_Donet_01;
    public GameObject obj_Donet_02;
    public GameObject obj_Main_Player;
    public GameObject obj_Skip_Btn;
    public Camera mainCamera;

    private BlurOptimized g_BlurScipt;

    /// <summary>
    /// Set when the skip path starts and never cleared, so later skip presses do nothing.
    /// </summary>
    private bool b_Loading;

    public GameObject obj_Text;
    public GameObject obj_Progress;
    public Image Img_LoadProgress;
    /// <summary>
    /// Last reported load progress, copied into the progress image's fill amount.
    /// </summary>
    private float ratio = 0f;
    private int loadProgress = 0;

    public Image img_Black_Bg;

    public AudioSource jazz_Bgm;
    public AudioSource survivor_sound;

    public UnityEngine.Audio.AudioMixerSnapshot IntroEnd;

    void Awake()
    {
        g_FadingScript = GameObject.Find("GameManager").GetComponent<Fading>();

        obj_Skip_Btn.SetActive(false);

        obj_Donet_01.SetActive(true);
        obj_Donet_02.SetActive(false);

        obj_Text.SetActive(false);

        obj_Progress.SetActive(false);

        g_BlurScipt = mainCamera.transform.GetComponent<BlurOptimized>();

        b_Loading = false;
    }

    // Use this for initialization
    void Start()
    {
        StartIntro();
    }



    void StartIntro()
    {

        // The crowd sound starts 1.657 s in, and ForcusMainPlayer cancels it if the skip comes
        // first.
        Invoke("PeopleAudioOn", 1.657f);

        SetBGM();

        // The size scales with height-to-width relative to 16:9. For 1920x1080, 1080/(1920/16)/9 =
        // 1, so the size is 2.3, and a taller screen gets a larger size. A duration of 0 applies
        // it at once.
        mainCamera.DOOrthoSize
            (Screen.height / ((float)Screen.width / 16) / 9 * 2.3f, 0f);

        

        obj_Skip_Btn.SetActive(true);

        // Screen-pixel position near the bottom-right. For 1920x1080, x = 1920 - 1920*0.16*0.5 =
        // 1766.4 and y = 1080*0.09*1.5 = 145.8.
        obj_Skip_Btn.transform.position
            = new Vector2(Screen.width - Screen.width*0.16f*0.5f, Screen.height*0.09f*1.5f);

    }

    public void SwitchDonutOneToTwo()
    {
        obj_Donet_01.SetActive(false);
        obj_Donet_02.SetActive(true);
    }

    public void SwitchDonutTwoToOne()
    {
        obj_Donet_01.SetActive(true);
        obj_Donet_02.SetActive(false);
    }

    public void ForcusMainPlayer()
    {
        // Both the skip button and Escape land here, so the transition and scene load begin only
        // once.
        if (!b_Loading)
        {
            IntroEnd.TransitionTo(6f);
            // Needed when the skip comes before the scheduled call fires, or the crowd sound would
            // start during loading.
            CancelInvoke("PeopleAudioOn");
            PeopleAudioOff();
            obj_Skip_Btn.SetActive(false);
            
            StartCoroutine(BlurAppear());
            b_Loading = true;

        }
    }


    IEnumerator BlurAppear()
    {
        ratio = 0;
        img_Black_Bg.DOFade(5, 5f);
        obj_Progress.SetActive(true);

        AsyncOperation op = Application.LoadLevelAsync(1);

        while (!op.isDone)
        {
            ratio = op.progress * 1f;

            // A reading of 1 resets the bar to empty rather than showing it full.
            if (ratio >= 1f)
            {
                ratio = 0f;
            }
            // The image may be unassigned, and Unity's bool check then skips the fill.
            if (Img_LoadProgress)
            {
                Img_LoadProgress.fillAmount = ratio;
            }
            yield return null;
        }
    }

    void PeopleAudioOn()
    {
        if (GameManager.Instance.B_BGM_On)
        {
            survivor_sound.Play();
        }
    }
	
	void PeopleAudioOff()
	{
		survivor_sound.Pause();
	}


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ForcusMainPlayer();
        }

    }

    private void SetBGM()
    {
        // Uses the saved flag, while PeopleAudioOn checks GameManager.Instance.B_BGM_On instead.
        if (GameManager.Instance.SaveData.SaveData_BGM_ON)
        {
            jazz_Bgm.Play();
        }
        else
        {
            jazz_Bgm.Pause();
        }
    }
}
