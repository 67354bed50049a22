/*
 * When a HeadMinion or TailMinion enters this trigger, plays AUDIO_EFFECT_VICTIM_EXIT, hides the
 * pause button and turns off key input on the MinionArrayManager.
 */
using UnityEngine;

public class ExitDoorSoundEffect : _ConstData
{
    AudioManager g_AudioManagerScript;

    MinionArrayManager g_MinionManagerScript;

    UIManagerGameScene g_UIManagerScript;


    void Awake() {
        if (GameObject.Find("AudioManager") != null)
        {
            g_AudioManagerScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        }

        if (GameObject.Find("UI_Manager_Script") != null)
        {
            g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();
        }

        g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("HeadMinion") || other.gameObject.CompareTag("TailMinion"))
        {
            if (g_AudioManagerScript != null)
            {
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_VICTIM_EXIT);
            }
            if (g_UIManagerScript != null)
            {
                g_UIManagerScript.PauseBtnAppearState(false);
            }
            // Sound and UI are skipped when their managers were not found, but input is still
            // turned off, so the MinionArrayManager must exist at Awake.
            g_MinionManagerScript.SetKeyInputState(false);
        }
    }
}
