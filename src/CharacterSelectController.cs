using UnityEngine;
using DG.Tweening;

public class CharacterSelectController : _ConstData {
    UIManagerGameScene g_UIManagerScript;

    GameStateManager g_GameMangerScript;

    MinionArrayManager g_MinionManagerScript;

    AudioManager g_AudioManagerScript;

    public int t_nGameState;

    bool boxCollider;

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

    public void BoxColliderState(bool state)
    {
        transform.GetComponent<BoxCollider>().enabled = state;
    }

    /// <summary>
    /// The floor move sound and scale-up run for every minion, while the selection is kept only for
    /// unlocked ones.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (other.transform.CompareTag("Minion") && g_UIManagerScript != null)
        {
            if (g_AudioManagerScript != null)
            {
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_FLOOR_MOVE);
            }

            g_UIManagerScript.ChoosenMinionType(other.transform.GetComponent<MinionController>().GetMinionType());


            // Enlarges the centred minion; OnTriggerExit shrinks it back to its normal size.
            other.transform.DOScale(1.5f, 0.3f);
        g_UIManagerScript.TextCharacterName(true, string.Empty + g_UIManagerScript.ChoosenMinionGetName(), g_UIManagerScript.ChoosenMinionGetPreminum());


            // Locked characters swap the play button for the gacha button instead of being
            // selected.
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
            // Each listed type goes back to scale 1; 50133 uses 1.2, and any unlisted type keeps
            // the enlarged scale.
            switch (other.transform.GetComponent<MinionController>().GetMinionType())
            {
                case 50101:
                case 50102:
                case 50103:
                case 50104:
                case 50105:
                case 50106:
                case 50107:
                case 50108:
                case 50109:
                case 50110:
                case 50111:
                case 50112:
                case 50113:
                case 50114:
                case 50115:
                case 50116:
                case 50117:
                case 50118:
                case 50119:
                case 50120:
                case 50121:
                case 50122:
                case 50123:
                case 50124:
                case 50125:
                case 50126:
                case 50127:
                case 50128:
                case 50129:
                case 50130:
                case 50131:
                case 50132:
                case 50134:
                case 50135:
                case 50136:
                case 50137:
                case 50138:
                case 50500:
                case 50501:
                case 50502:
                case 50503:
                case 50504:
                case 50505:
                    other.transform.DOScale(1.0f, 0.3f);
                    break;
                case 50133:
                    other.transform.DOScale(1.2f, 0.3f);
                    break;
            }
            // Checks the UI's current choice, which may already be the minion that entered, not
            // the one leaving.
            if (g_UIManagerScript.ChoosenMinionCheckIsUnLockd())
            {
                other.transform.GetComponent<MinionController>().SetMinionMotion(MinionState.IDLE);
            }
        }
    }
}
