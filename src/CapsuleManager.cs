/*
 * Runs the capsule draw sequences and records their result. GachaStart plays a timed coroutine of
 * sounds, machine animation states, DOTween moves and an explosion. RandomCharacter then picks a
 * character from the shuffled GameManager.Instance.CharacterList, unlocks it, updates the owned
 * count, achievements and UI, spawns it and saves. RankCharacterStartCorutine plays a shorter
 * shake and explosion on obj_Capsule_Big_One and hands over to SeasonCharacter, which maps the
 * server season value to one of four character types. SeasonCharacterGetFirst grants that season
 * character once, guarded by a per-season save flag, and the result reaches the UI calls through
 * n_ResultGachaType.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CapsuleManager : _ConstData {

	GameStateManager g_GameMangerScript;

    CapsuleAniController g_CapsuleAniScript;

    ParticleManager g_ParticleManagerScript;

    MinionArrayManager g_MinionManagerScript;

    UIManagerGameScene g_UIManagerScript;

    AudioManager g_AudioManagerScript;

    StageManager g_StageManagerScript;

    AchievementManager g_AchievementManagerScript; 

    int[] arrayMinionTypePercent;
    /// <summary>
    /// Result of the latest draw. RandomCharacter, SeasonCharacter and SeasonCharacterGetFirst
    /// write it, and the UI end calls in the coroutines read it afterwards.
    /// </summary>
    int n_ResultGachaType;


    int n_Minion_Yellow;
    int n_Minion_Red;
    int n_Minion_Blue;
    int n_Minion_Green;
    int n_Minion_Angel;
    int n_Minion_Devil;
    int n_Minion_Baseball;
    int n_Minion_Samurai;
    int n_Minion_Golfer;
    int n_Minion_Chef;
    int n_Minion_Chainsawer;
    int n_Minion_Nurse;

    public int t_nGameState;
    public GameObject obj_Capsule_Machine;
    public GameObject obj_Capsule_Last_One;
    public GameObject obj_Back;
    public GameObject obj_GachaPos;
    public GameObject obj_Big_Capsule;
    public GameObject obj_Capsule_Big_One;
    /// <summary>
    /// Local position of obj_Capsule_Last_One as laid out in the scene. It is captured once so that
    /// each draw can put the capsule back before tweening it to obj_GachaPos.
    /// </summary>
    Vector3 v_obj_Capsule_Default;


	void Awake () {
		InitState();
	}

	/// <summary>
	/// Only the GameStateManager lookup is unguarded, so that object must exist in the scene; every
	/// other manager is looked up by name and is left null when absent.
	/// </summary>
	void InitState() {
		g_GameMangerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();

        if (GameObject.Find("CapsueMachine") != null)
        {
            g_CapsuleAniScript = GameObject.Find("CapsueMachine").GetComponent<CapsuleAniController>();
        }

        if (GameObject.Find("ParticleManager") != null)
        {
            g_ParticleManagerScript = GameObject.Find("ParticleManager").GetComponent<ParticleManager>();
        }

        if (GameObject.Find("MinionArrayManager") != null)
        {
            g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();
        }

        if (GameObject.Find("UI_Manager_Script") != null)
        {
            g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();
        }

        if (GameObject.Find("AudioManager") != null)
        {
            g_AudioManagerScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        }

        if (GameObject.Find("StageManager") != null)
        {
            g_StageManagerScript = GameObject.Find("StageManager").GetComponent<StageManager>();
        }

        if (GameObject.Find("AchievementManager") != null)
        {
            g_AchievementManagerScript = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
        }
        // Captured in Awake, before any draw has moved the capsule.
        v_obj_Capsule_Default = obj_Capsule_Last_One.transform.localPosition;


        // All three objects start hidden; the Set methods below turn them on and off.
        SetVisibleBackGrayPanel(false);
        SetVisbleCapsuleMachine(false);
        SetVisbleBigCapsule(false);
	}
	
	void Start () {
        // Reorders the shared list in place, which changes GameManager.Instance.CharacterList for
        // every other reader too.
        CharacterListMix();
	}

    /// <summary>
    /// In-place swap shuffle: each pass swaps position i with a random index anywhere in the list,
    /// possibly i itself, so a position already visited can be moved again. With an empty list the
    /// loop does nothing.
    /// </summary>
    void CharacterListMix() {
        int RandomIndex;
        int temp;

        for (int i = 0; i < GameManager.Instance.CharacterList.Count; i++)
		{
            // Random.Range with int arguments excludes the upper bound, so the index stays within
            // 0..Count-1.
            RandomIndex = Random.Range(0, GameManager.Instance.CharacterList.Count);
	        temp = GameManager.Instance.CharacterList[i];
			GameManager.Instance.CharacterList[i] = GameManager.Instance.CharacterList[RandomIndex];
            GameManager.Instance.CharacterList[RandomIndex] = temp;
		}
    }

    public void SetVisibleBackGrayPanel(bool state)
    {
        obj_Back.SetActive(state);
    }

    public void SetVisbleCapsuleMachine(bool state)
    {
        obj_Capsule_Machine.SetActive(state);
    }

    public void SetVisbleBigCapsule(bool state)
    {
        obj_Big_Capsule.SetActive(state);
    }

    public void SetScaleCapsuleMachine(float size, float duration)
    {
        obj_Capsule_Machine.transform.DOScale(size, duration);
    }

    /// <summary>
    /// Entry point for a normal draw. The result arrives through the UI call at the end of the
    /// coroutine, not as a return value.
    /// </summary>
    public void GachaStart()
    {
        StartCoroutine(GachaCharacterStart());
    }

    /// <summary>
    /// Timeline from the start: coin sound at 0 s; machine sound and the
    /// GAME_STATE_CHARACTER_GACHA_ING animation at 0.5 s; capsule flight from 2.7 s; machine hidden
    /// at 3.7 s; punch at 5.4 s; explosion and result at 5.6 s (0.5 + 2.2 + 1 + 1.7 + 0.2).
    /// </summary>
    IEnumerator GachaCharacterStart()
    {
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_COIN_DROP);
        yield return new WaitForSeconds(0.5f);
            g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_MACHINE_PLAYING);

            CapsuleMachineAniState(GAME_STATE_CHARACTER_GACHA_ING);
        // Returns the capsule to its captured start position, so a second draw starts from the
        // same spot instead of from obj_GachaPos, where the previous flight ended.
        obj_Capsule_Last_One.transform.localPosition = v_obj_Capsule_Default;
        yield return new WaitForSeconds(2.2f);
            // The animator and the game state move on together after the 2.2 s machine run. The
            // game state becomes GAME_STATE_CHARACTER_GACHA_END before the capsule effects begin.
            CapsuleMachineAniState(GAME_STATE_CHARACTER_GACHA_START);
            g_GameMangerScript.SetGameState(GAME_STATE_CHARACTER_GACHA_END);


            //캡슐 머신 퇴장
            obj_Capsule_Machine.transform.DOScale(0.1f, 1f); ;
        //캡슐 연출
            obj_Capsule_Last_One.SetActive(true);
        // Scale, spin and move start together and each lasts 3 s; the explosion comes 2.9 s into
        // them and hides the capsule.
        obj_Capsule_Last_One.transform.DOScale(1.5f, 3f);
        obj_Capsule_Last_One.transform.DOLocalRotate(new Vector3(2160, 0, 0), 3f, RotateMode.Fast);
        obj_Capsule_Last_One.transform.DOMove(obj_GachaPos.transform.position, 3f);

        yield return new WaitForSeconds(1f);

        // Hidden 1 s after its shrink tween toward 0.1 began.
        obj_Capsule_Machine.SetActive(false);
        // The 4 s shake outlasts the 1.7 s + 0.2 s wait before the capsule is hidden, so the
        // capsule is still shaking when it disappears.
        obj_Capsule_Last_One.transform.DOShakeRotation(4f, 90f, 10, 0f);

        yield return new WaitForSeconds(1.7f);

        obj_Capsule_Last_One.transform.DOPunchScale(new Vector3(2.0f, 2.0f, 2.0f), 0.4f, 2);

        yield return new WaitForSeconds(0.2f);
        //폭발
        obj_Capsule_Last_One.transform.DOLocalRotate(new Vector3(330, 181, 59), 0);
        obj_Capsule_Last_One.transform.DOScale(0.15f, 0.2f);
        obj_Capsule_Last_One.SetActive(false);
        // Both effects play at obj_GachaPos, the point the capsule was sent to.
        g_ParticleManagerScript.SetBoomParticle(PARTICLE_RED_WAVE_EXPLOSION, obj_GachaPos.transform.position, 1.0f);
        g_ParticleManagerScript.SetBoomParticle(PARTICLE_GACHA_FIREWORK, obj_GachaPos.transform.position, 1.0f);
        //결과
        RandomCharacter();
            g_UIManagerScript.GetGachaCharacterEnd(n_ResultGachaType);
        yield return null;
    }

    public void RankCharacterStartCorutine()
    {
        StartCoroutine(RankCharacterStart());
    }

    /// <summary>
    /// Uses the same shake, punch and explosion as the normal draw, but on obj_Capsule_Big_One and
    /// with a drum sound. The explosion comes 2.2 s after the start (2 + 0.2), and the particles
    /// still use obj_GachaPos as their position.
    /// </summary>
    IEnumerator RankCharacterStart()
    {
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_DRUM);
        //연출
        obj_Capsule_Big_One.transform.DOShakeRotation(4f, 90f, 10, 0f);

        yield return new WaitForSeconds(2f);

        obj_Capsule_Big_One.transform.DOPunchScale(new Vector3(2.0f, 2.0f, 2.0f), 0.4f, 2);

        yield return new WaitForSeconds(0.2f);
        //폭발
        obj_Capsule_Big_One.transform.DOLocalRotate(new Vector3(330, 181, 59), 0);
        obj_Capsule_Big_One.transform.DOScale(0.15f, 0.2f);
        obj_Capsule_Big_One.SetActive(false);
        g_ParticleManagerScript.SetBoomParticle(PARTICLE_RED_WAVE_EXPLOSION, obj_GachaPos.transform.position, 1.0f);
        g_ParticleManagerScript.SetBoomParticle(PARTICLE_GACHA_FIREWORK, obj_GachaPos.transform.position, 1.0f);
        //결과
        SeasonCharacter();
        g_UIManagerScript.GetSeasonCharacterEnd(n_ResultGachaType);
    }

    /// <summary>
    /// Draws one entry of CharacterList at random, so a type listed twice is twice as likely to be
    /// drawn.
    /// </summary>
    void RandomCharacter()
    {

        // With an empty list, Random.Range returns 0 and the indexing below throws.
        int Index = Random.Range(0, GameManager.Instance.CharacterList.Count);
        n_ResultGachaType = GameManager.Instance.CharacterList[Index];
        MinionIsUnLockd(n_ResultGachaType);

        // The owned count rises only when CheckCharacterUnlock reports the character as new; a
        // repeat draw changes only the UI text.
        bool newChar = GameManager.Instance.SaveData.CheckCharacterUnlock(n_ResultGachaType);
        if (newChar)
        {
            // New Character
            GameManager.Instance.SaveData.SaveData_Had_Character_Count++;

            // Both the achievement and the leaderboard receive the count after the increment.
            g_AchievementManagerScript.Achievement_Character_Count(GameManager.Instance.SaveData.SaveData_Had_Character_Count);
            g_AchievementManagerScript.LeaderBoard_rank_nums_heroes(GameManager.Instance.SaveData.SaveData_Had_Character_Count);

            g_UIManagerScript.TextNew(true, g_UIManagerScript.GetMinionName(n_ResultGachaType), "NEW");
            g_UIManagerScript.SeasonCharacterTextVisible(false);
            // Only a new character sets IsCharacterNew(true); a repeat leaves the stage manager
            // untouched.
            g_StageManagerScript.IsCharacterNew(true);
        }
        else
        {
            // A repeat shows the name with an empty label instead of NEW.
            g_UIManagerScript.TextNew(true, g_UIManagerScript.GetMinionName(n_ResultGachaType), string.Empty);
            g_UIManagerScript.SeasonCharacterTextVisible(false);
        }




        // CharacterList[Index] holds the same value as n_ResultGachaType.
        g_MinionManagerScript.RandomMinion(this.gameObject.transform.position, GameManager.Instance.CharacterList[Index]);



        // Persists the unlock flag set by MinionIsUnLockd and any increase in the owned count.
        GameManager.Instance.Save();
    }
    /// <summary>
    /// Maps N_server_info_season_character values 1 to 4 to one season type each; for any other
    /// value, n_ResultGachaType keeps the type from the previous draw. Unlike RandomCharacter, this
    /// method does not unlock, count or save, and it reports the owned count as it stands.
    /// </summary>
    void SeasonCharacter()
    {
        if (GameManager.Instance.N_server_info_season_character == 1)
        {
            n_ResultGachaType = MINION_TYPE_CHICKENMAN;
        }
        else if (GameManager.Instance.N_server_info_season_character == 2)
        {
            n_ResultGachaType = MINION_TYPE_GOLDSKLLY;
        }
        else if (GameManager.Instance.N_server_info_season_character == 3)
        {
            n_ResultGachaType = MINION_TYPE_MRSUSHI;
        }
        else if (GameManager.Instance.N_server_info_season_character == 4)
        {
            n_ResultGachaType = MINION_TYPE_NACHOS;
        }


        g_AchievementManagerScript.Achievement_Character_Count(GameManager.Instance.SaveData.SaveData_Had_Character_Count);
        g_AchievementManagerScript.LeaderBoard_rank_nums_heroes(GameManager.Instance.SaveData.SaveData_Had_Character_Count);

        g_UIManagerScript.SeasonCharacterTextVisible(false);
        // IsCharacterNew(true) is set on every season reveal, whether the character is new or not.
        g_StageManagerScript.IsCharacterNew(true);
        g_MinionManagerScript.RandomMinion(this.gameObject.transform.position, n_ResultGachaType);
    }
    /// <summary>
    /// Grants the season character chosen by the same 1 to 4 mapping as SeasonCharacter, at most
    /// once per season. The matching SaveData_Season_Character_0N_Get flag is set before Save, so
    /// later calls skip the branch. Any other season value does nothing.
    /// </summary>
    public void SeasonCharacterGetFirst()
    {
        if (GameManager.Instance.N_server_info_season_character == 1)
        {
            if (GameManager.Instance.SaveData.SaveData_Season_Character_01_Get == false)
            {
                n_ResultGachaType = MINION_TYPE_CHICKENMAN;
                GameManager.Instance.SaveData.SaveData_Season_Character_01_Get = true;
                MinionIsUnLockd(n_ResultGachaType);
                // The owned count rises only for a character that was not owned yet, as in
                // RandomCharacter.
                bool newChar = GameManager.Instance.SaveData.CheckCharacterUnlock(n_ResultGachaType);
                if (newChar)
                {
                    GameManager.Instance.SaveData.SaveData_Had_Character_Count++;
                }
                GameManager.Instance.Save();

                // The season button appears only in the call that grants the character.
                g_UIManagerScript.SeasonCharacterBtnAppear(true);
            }
        }
        else if (GameManager.Instance.N_server_info_season_character == 2)
        {
            if (GameManager.Instance.SaveData.SaveData_Season_Character_02_Get == false)
            {
                n_ResultGachaType = MINION_TYPE_GOLDSKLLY;
                GameManager.Instance.SaveData.SaveData_Season_Character_02_Get = true;
                MinionIsUnLockd(n_ResultGachaType);
                bool newChar = GameManager.Instance.SaveData.CheckCharacterUnlock(n_ResultGachaType);
                if (newChar)
                {
                    GameManager.Instance.SaveData.SaveData_Had_Character_Count++;
                }

                GameManager.Instance.Save();

                g_UIManagerScript.SeasonCharacterBtnAppear(true);
            }
        }
        else if (GameManager.Instance.N_server_info_season_character == 3)
        {
            if (GameManager.Instance.SaveData.SaveData_Season_Character_03_Get == false)
            {
                n_ResultGachaType = MINION_TYPE_MRSUSHI;
                GameManager.Instance.SaveData.SaveData_Season_Character_03_Get = true;
                MinionIsUnLockd(n_ResultGachaType);
                bool newChar = GameManager.Instance.SaveData.CheckCharacterUnlock(n_ResultGachaType);
                if (newChar)
                {
                    GameManager.Instance.SaveData.SaveData_Had_Character_Count++;
                }
                GameManager.Instance.Save();

                g_UIManagerScript.SeasonCharacterBtnAppear(true);
            }
        }
        else if (GameManager.Instance.N_server_info_season_character == 4)
        {
            if (GameManager.Instance.SaveData.SaveData_Season_Character_04_Get == false)
            {
                n_ResultGachaType = MINION_TYPE_NACHOS;
                GameManager.Instance.SaveData.SaveData_Season_Character_04_Get = true;
                MinionIsUnLockd(n_ResultGachaType);
                bool newChar = GameManager.Instance.SaveData.CheckCharacterUnlock(n_ResultGachaType);
                if (newChar)
                {
                    GameManager.Instance.SaveData.SaveData_Had_Character_Count++;
                }
                GameManager.Instance.Save();

                g_UIManagerScript.SeasonCharacterBtnAppear(true);
            }
        }
    }

    /// <summary>
    /// Sets n_unLocked to 1 on every g_Character_Data entry whose n_TypeNum equals type; with no
    /// match, nothing changes.
    /// </summary>
    public void MinionIsUnLockd(int type)
    {
        for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++)
        {
            if (GameManager.Instance.g_Character_Data[i].n_TypeNum == type)
            {
                GameManager.Instance.g_Character_Data[i].n_unLocked = 1;
            }
        }
    }

    /// <summary>
    /// Forwards the state number to the machine's animation controller. InitState finds that
    /// controller and leaves it null if the CapsueMachine object is absent.
    /// </summary>
    public void CapsuleMachineAniState(int state)
    {
        g_CapsuleAniScript.SetAniState(state);
    }
}
