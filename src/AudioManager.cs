/*
 * Plays the game's background music and sound effects. The wait and play music sources are started
 * or paused together according to the BGM setting, and the mix is changed only by moving between
 * AudioMixerSnapshots over a given transition time. Audio_Play_Effect maps each effect type either
 * to a one-shot clip on the shared source or to a child object that is switched on and later
 * switched off by an Invoke or a coroutine. Awake needs an AudioSource on this object and on both
 * BGM objects, and it needs GameManager.Instance to exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : _ConstData
{

    public UIManagerGameScene g_UIManagerScript;

    public GameObject BGM_Game_Wait;                //대기 BGM 오브젝트
    public GameObject BGM_Game_Play;                //플레이 BGM 오브젝트
    private AudioSource BGM_Game_Wait_audioSource;  //대기 BGM 오디오 소스
    private AudioSource BGM_Game_Play_audioSource;  //플레이 BGM 오디오 소스

    /// <summary>
    /// Taken from this GameObject in Awake; every one-shot effect goes through it, and PlayOneShot
    /// lets overlapping clips mix on the one source.
    /// </summary>
    private AudioSource source;                     //1회성 SFX 소스
    /// <summary>
    /// Index 2 is the countdown object and index 3 the dying object; Audio_Play_Effect activates
    /// them and the Off methods deactivate them.
    /// </summary>
    public GameObject[] SFX_Audio;                  //오브젝트 달린 지속형 SFX
    /// <summary>
    /// Indexed 0 to 24 by Audio_Play_Effect, so the inspector order must follow the case list and
    /// hold at least 25 clips.
    /// </summary>
    public AudioClip[] audio_Once_SFX;              //1회성 오디오파일

    //BGM의 오디오 믹서그룹 스냅샷
    public AudioMixerSnapshot MainBGM;
    public AudioMixerSnapshot GamePaused;
    public AudioMixerSnapshot MachinePlaying;
    public AudioMixerSnapshot GamePlaying;
    public AudioMixerSnapshot GameWaiting;
    public AudioMixerSnapshot GameOver;
    public AudioMixerSnapshot VideoShow;

    private void Awake()
    {
        source = this.GetComponent<AudioSource>();
        BGM_Game_Play_audioSource = BGM_Game_Play.GetComponent<AudioSource>();
        BGM_Game_Wait_audioSource = BGM_Game_Wait.GetComponent<AudioSource>();

        // Applies the saved BGM setting at startup, right after both sources are cached.
        BGMOn();
    }

    public void Audio_Play_Effect(int type)
    {
        // Nothing plays while the sound-effect setting is off, and a type that matches no case is
        // ignored.
        if (GameManager.Instance.B_SoundEffect_On)
        {
            switch (type)
            {
                case TYPE_AUDIO_NEW_TURN:
                    source.PlayOneShot(audio_Once_SFX[0], 1f);
                    break;
                case TYPE_AUDIO_TIMECOUNTDOWN:
                    SFX_Audio[2].SetActive(true);
                    // The countdown object stays active for 5 seconds; Invoke finds
                    // OffTimeCountDown by its name, so renaming that method stops the shut-off
                    // without any error.
                    Invoke("OffTimeCountDown", 5f);
                    break;
                case TYPE_AUDIO_PLAYER_TURN:
                    source.PlayOneShot(audio_Once_SFX[1], 1f);
                    break;
                case TYPE_AUDIO_PLAYER_DYING:
                    SFX_Audio[3].SetActive(true);
                    StartCoroutine(OffPlayerDying());
                    break;
                case TYPE_AUDIO_CAP_DROP:
                    source.PlayOneShot(audio_Once_SFX[2], 1f);
                    break;
                case TYPE_AUDIO_FRUIT_BURST:
                    source.PlayOneShot(audio_Once_SFX[3], 1f);
                    break;
                case TYPE_AUDIO_FRUIT_BURST_NOTING:
                    source.PlayOneShot(audio_Once_SFX[4], 1f);
                    break;
                case TYPE_AUDIO_VICTIM_ROPE_SPARK:
                    // Volumes are 1 except for this rope spark at 0.8 and the lever-up and
                    // spring-bounce clips at 0.5.
                    source.PlayOneShot(audio_Once_SFX[5], 0.8f);
                    break;
                case TYPE_AUDIO_VICTIM_OUT:
                    source.PlayOneShot(audio_Once_SFX[6], 1f);
                    break;
                case TYPE_AUDIO_DYNAMITE_FALL:
                    source.PlayOneShot(audio_Once_SFX[7], 1f);
                    break;
                case TYPE_AUDIO_DYNAMITE_EXPLOSION:
                    source.PlayOneShot(audio_Once_SFX[8], 1f);
                    break;
                case TYPE_AUDIO_BOX_ROPE_SPARK:
                    source.PlayOneShot(audio_Once_SFX[9], 1f);
                    break;
                case TYPE_AUDIO_BOX_OUT:
                    source.PlayOneShot(audio_Once_SFX[10], 1f);
                    break;
                case TYPE_AUDIO_LEVER_ROPE_SPARK:
                    source.PlayOneShot(audio_Once_SFX[11], 1f);
                    break;
                case TYPE_AUDIO_LEVER_UP:
                    source.PlayOneShot(audio_Once_SFX[12], 0.5f);
                    break;
                case TYPE_AUDIO_LEVER_DOWN:
                    source.PlayOneShot(audio_Once_SFX[13], 1f);
                    break;
                case TYPE_AUDIO_SPRING_ROPE_SPARK:
                    source.PlayOneShot(audio_Once_SFX[14], 1f);
                    break;
                case TYPE_AUDIO_SPRING_SLIDE:
                    source.PlayOneShot(audio_Once_SFX[15], 1f);
                    break;
                case TYPE_AUDIO_SPRING_BOUNS:
                    source.PlayOneShot(audio_Once_SFX[16], 0.5f);
                    break;
                case TYPE_AUDIO_BEAR_MALICE:
                    source.PlayOneShot(audio_Once_SFX[17], 1f);
                    break;
                case TYPE_AUDIO_BEAR_HOWL:
                    source.PlayOneShot(audio_Once_SFX[18], 1f);
                    break;
                case TYPE_AUDIO_BEAR_CATCH:
                    source.PlayOneShot(audio_Once_SFX[19], 1f);
                    break;
                case TYPE_AUDIO_BEAR_FAIL:
                    source.PlayOneShot(audio_Once_SFX[20], 1f);
                    break;
                case TYPE_AUDIO_BEAR_SMARTING:
                    source.PlayOneShot(audio_Once_SFX[21], 1f);
                    break;
                case TYPE_AUDIO_GAME_OVER_PUSH_OUT:
                    source.PlayOneShot(audio_Once_SFX[22], 1f);
                    break;
                case TYPE_AUDIO1_GAME_OVER_FALL:
                    source.PlayOneShot(audio_Once_SFX[23], 1f);
                    break;
                case TYPE_AUDIO_GAME_OVER_VICTORY:
                    source.PlayOneShot(audio_Once_SFX[24], 1f);
                    break;

            }
        }
    }
    private void OffPlayerTurnAudio()
    {
        SFX_Audio[0].SetActive(false);
    }
    private void OffPlayerTakeVictim()
    {
        SFX_Audio[1].SetActive(false);
    }
    private void OffTimeCountDown()
    {
        // Clears the UI's alert flag together with the sound, so the two stay in step.
        g_UIManagerScript.b_TimeAlertAudioPlay = false;
        SFX_Audio[2].SetActive(false);
    }

    public void ForceOffTimeCountDown()
    {
        // Cancels the pending 5-second Invoke so that it cannot later shut off a countdown that is
        // started again after this call.
        CancelInvoke("OffTimeCountDown");
        g_UIManagerScript.b_TimeAlertAudioPlay = false;
        SFX_Audio[2].SetActive(false);
    }

    //단타그에게 잡혔을시 캡슐에 갇혀있는 애니메이션 동안의 BGM 재생후 원래 BGM(재생 중이던 BGM) 재생
    IEnumerator OffPlayerDying()
    {
        // Timing from the call: at 2 s the mix starts moving to GamePlaying over 3 s, and at 5 s,
        // when that transition ends, the dying object is switched off.
        yield return new WaitForSeconds(2);

        ToGamePlaying(3);

        yield return new WaitForSeconds(3);

        SFX_Audio[3].SetActive(false);
    }

    //게임 결과창이 첫번째로 열릴시 재생할 BGM 스냅샷(BGM의 변화에 transition을 지정해야한다.)
    public void ToGameOver(float transition)
    {
        GameOver.TransitionTo(transition);
    }

    //일시정지
    public void ToPaused()
    {
        // A 0.01 s transition makes the pause mix take effect almost at once.
        GamePaused.TransitionTo(0.01f);
    }

    //광고 테스트용(광고가 나올시 BGM을 멈춤)
    public void ToVideoShow()
    {
        VideoShow.TransitionTo(1);
    }

    //게임 플레이중 BGM
    public void ToGamePlaying(float transition)
    {
        GamePlaying.TransitionTo(transition);
    }

    //게임 대기중(튜토리얼)BGM
    public void ToGameWait(float transition)
    {
        GameWaiting.TransitionTo(transition);
    }

    //공동 미로맵 플레이중 BGM
    public void ToMachinePlaying(float transition)
    {
        MachinePlaying.TransitionTo(transition);
    }

    //로비(층 선택)로 돌아갈 때 BGM
    public void BackGameToLoby(float transition)
    {
        // Uses the same GameWaiting snapshot as ToGameWait.
        GameWaiting.TransitionTo(transition);
    }

    //BGM 다시 재생 (BGM 설정이 켜져 있을 때)
    public void Play_BGM(int bgmCode)
    {
        BGMOn();
    }

    public void BGMOn()
    {
        // Both sources are played or paused together; the other methods here change only snapshots
        // and never which source runs.
        if(GameManager.Instance.B_BGM_On)
        {
            BGM_Game_Play_audioSource.Play();
            BGM_Game_Wait_audioSource.Play();
        }
        else
        {

            BGM_Game_Play_audioSource.Pause();
            BGM_Game_Wait_audioSource.Pause();
        }
    }


}
