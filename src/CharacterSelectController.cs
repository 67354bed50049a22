/*
 * Acts as the selection slot of the character lineup. A minion entering the trigger is scaled up
 * to 1.5 and announced through the UI with its name and premium value, and it is recorded as
 * selected only if unlocked. A minion leaving is scaled back and, if the chosen minion is
 * unlocked, set to idle. The UI manager's chosen minion is the shared state: OnTriggerEnter sets
 * it first, and every later query reads it. Without the UI manager, both trigger handlers do
 * nothing.
 */
using UnityEngine;
using DG.Tweening;

public class CharacterSelectController : _ConstData {
    UIManagerGameScene g_UIManagerScript;

    GameStateManager g_GameMangerScript;

    MinionArrayManager g_MinionManagerScript;

    AudioManager g_AudioManagerScript;

    public int t_nGameState;

    bool boxCollider;

    /// <summary>
    /// GameStateManager and MinionArrayManager must exist in the scene; the UI and audio managers
    /// are optional.
    /// </summary>
    void Awake() {
        g_GameMangerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();

        g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();

        if (GameObject.Find("UI_Manager_Script") != null)
        {
            g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();
        }

        if (GameObject.Find("AudioManager") != null)
        {
            g_AudioManagerScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        }
    }

    /// <summary>
    /// Turning the BoxCollider off stops trigger enter and exit events, which pauses selection.
    /// </summary>
    public void BoxColliderState(bool state)
    {
        transform.GetComponent<BoxCollider>().enabled = state;
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.transform.CompareTag("Minion") && g_UIManagerScript != null)
        {
            if (g_AudioManagerScript != null)
            {
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_FLOOR_MOVE);
            }

            // This call must come before the name, premium and unlock queries, because they read
            // the minion chosen here.
            g_UIManagerScript.ChoosenMinionType(other.transform.GetComponent<MinionController>().GetMinionType());


            other.transform.DOScale(1.5f, 0.3f);
        g_UIManagerScript.TextCharacterName(true, string.Empty + g_UIManagerScript.ChoosenMinionGetName(), g_UIManagerScript.ChoosenMinionGetPreminum());


            // A locked minion is not recorded as selected, and SwapPlayBtnToGachaBtn gets true
            // instead of false.
            if (g_UIManagerScript.ChoosenMinionCheckIsUnLockd())
            {
                g_MinionManagerScript.SetSelectedCharacterNum(other.transform.GetComponent<MinionController>().GetMinionType());
                g_UIManagerScript.SwapPlayBtnToGachaBtn(false);
            }
            else
            {
                g_UIManagerScript.SwapPlayBtnToGachaBtn(true);

              }
         }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.transform.CompareTag("Minion") && g_UIManagerScript != null)
        {
            // Each listed type goes back to scale 1; MINION_TYPE_SUPERROBOT uses 1.2, and any unlisted
            // type keeps the enlarged scale.
            switch (other.transform.GetComponent<MinionController>().GetMinionType())
            {
                case MINION_TYPE_SECURITY:
                case MINION_TYPE_YELLOW:
                case MINION_TYPE_RED:
                case MINION_TYPE_BLUE:
                case MINION_TYPE_GREEN:
                case MINION_TYPE_ANGEL:
                case MINION_TYPE_DEVIL:
                case MINION_TYPE_CHAINSAWER:
                case MINION_TYPE_MIGHTRANGER_BLACK:
                case MINION_TYPE_MIGHTRANGER_BLUE:
                case MINION_TYPE_MIGHTRANGER_PINK:
                case MINION_TYPE_MIGHTRANGER_RED:
                case MINION_TYPE_MIGHTRANGER_YELLOW:
                case MINION_TYPE_PUTIN:
                case MINION_TYPE_TRUMP:
                case MINION_TYPE_OBAMA:
                case MINION_TYPE_SUPREME:
                case MINION_TYPE_RUNNER:
                case MINION_TYPE_SKELLY:
                case MINION_TYPE_FOOTBALLPLAYER:
                case MINION_TYPE_LIBRE:
                case MINION_TYPE_PEANUTMAN:
                case MINION_TYPE_CHICKENMAN:
                case MINION_TYPE_GOLDSKLLY:
                case MINION_TYPE_MRSUSHI:
                case MINION_TYPE_NACHOS:
                case MINION_TYPE_NURSE:
                case MINION_TYPE_BASEBALL:
                case MINION_TYPE_ROADMAN:
                case MINION_TYPE_CHEF:
                case MINION_TYPE_MAN_OF_SKIN:
                case MINION_TYPE_ASTRONAUT:
                case MINION_TYPE_SWAT:
                case MINION_TYPE_TIMBERMAN:
                case MINION_TYPE_COLONEL:
                case MINION_TYPE_POLICEMAN:
                case MINION_TYPE_SAMURAI:
                case MINION_TYPE_SURVIVOR_OFFICEMAN_01:
                case MINION_TYPE_SURVIVOR_OFFICEMAN_02:
                case MINION_TYPE_SURVIVOR_OFFICELADY_01:
                case MINION_TYPE_SURVIVOR_OFFICEMAN_03:
                case MINION_TYPE_SURVIVOR_OFFICEMAN_04:
                case MINION_TYPE_SURVIVOR_OFFICEMAN_05:
                    other.transform.DOScale(1.0f, 0.3f);
                    break;
                case MINION_TYPE_SUPERROBOT:
                    other.transform.DOScale(1.2f, 0.3f);
                    break;
            }
            // This checks the UI's chosen minion as last set on enter, which is not necessarily
            // the minion that is leaving. The leaving minion goes back to IDLE only when that
            // chosen minion is unlocked.
            if (g_UIManagerScript.ChoosenMinionCheckIsUnLockd())
            {
                other.transform.GetComponent<MinionController>().SetMinionMotion(MinionState.IDLE);
            }
        }
    }
}
