using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using EZ_Pooling;

/// <summary>
/// Owns the survivor chain on the tile grid: the hero (head) that runs cell by cell in the swiped
/// direction, the rescued victims that follow its path (a_SnakeTailArray), the waiting victims,
/// and the characters shown outside play (preview, elevator, gacha, character select). Spawned
/// minions sit in a fixed slot table like the monsters and items, and keep their slot index.
/// </summary>
public class MinionArrayManager : _ConstData
{
    public GameStateManager g_GameMangerScript;
    public UIManagerGameScene g_UIManagerScript;
    public ArrayManager g_ArrayManagerScript;
    public CameraManagerGameScene g_CameraManagerScript;
    public AudioManager g_AudioManagerScript;

    public GameObject g_MinionCreatePos;            // 맵 [0, 0] 칸의 위치
    public GameObject obj_PreviewPos;               // 층 선택 화면의 캐릭터 자리
    public GameObject obj_ElevatorPos;              // 엘리베이터 안 캐릭터 자리
    public GameObject obj_ElevatorOutPos;           // 엘리베이터에서 걸어 나가는 자리
    public GameObject obj_SelecterPos;              // 캐릭터 선택 줄의 첫 자리
    public GameObject obj_PlayerSight;              // 플레이어 주변만 보이게 하는 시야
    public GameObject obj_PlayerDark;               // 층 클리어 때 플레이어 뒤 어둠

    public GameObject[] array_Minion;               // MINION_TYPE_SECURITY ~ MINION_TYPE_SAMURAI 순서
    public GameObject[] array_Survivor;             // MINION_TYPE_SURVIVOR_OFFICEMAN_01 ~ _05 순서

    public int arrayMinionXWidth;
    public int arrayMinionYHight;

    /// <summary>
    /// Row k holds the cell {y, x} the k-th rescued victim runs to; row 0 is the cell just behind
    /// the head.
    /// </summary>
    public int[,] a_SnakeTailArray;
    public Vector3[,] arrayMinionsVectorPos;

    public float f_ChainSawTime = 5.0f;             // 전기톱 사용 시간
    public float f_TutorialRunTime = 1.0f;          // 튜토리얼 단계 사이 자유 이동 시간
    public float f_SelecterGap = 1.5f;              // 캐릭터 선택 줄 간격

    MinionController[] a_MinionObjArray;
    Transform a_MinionTransform;

    MinionController g_HeadMinion;
    List<MinionController> a_TailList = new List<MinionController>();
    MinionController[,] a_VictimArray;

    int n_SnakeTailCount;
    int n_ArrivedCount;
    int n_HeadDirection;
    int n_SelectedCharacterNum;

    bool b_HeadPending;
    bool b_KeyInputState;
    bool b_ExitPos;
    bool b_TutorialDone;
    bool b_SelecterShown;
    int n_SelecterIndex;
    MinionController[] a_SelecterArray;

    void Awake()
    {
        arrayMinionXWidth = GameManager.Instance.N_ArrayMinionXWidth;
        arrayMinionYHight = GameManager.Instance.N_ArrayMinionYHight;

        a_MinionObjArray = new MinionController[100];
        a_SnakeTailArray = new int[100, 2];
        a_VictimArray = new MinionController[arrayMinionYHight, arrayMinionXWidth];
        arrayMinionsVectorPos = new Vector3[arrayMinionYHight, arrayMinionXWidth];

        // Column j is world x and row i is world z, one unit per cell, as ArrayManager builds the map.
        for (int i = 0; i < arrayMinionYHight; i++)
        {
            for (int j = 0; j < arrayMinionXWidth; j++)
            {
                arrayMinionsVectorPos[i, j] = g_MinionCreatePos.transform.position + new Vector3(j, 0, i);
            }
        }

        n_SelectedCharacterNum = GameManager.Instance.N_PlayerCharacter;
        a_SelecterArray = new MinionController[array_Minion.Length];
    }

    void Update()
    {
        if (b_HeadPending)
        {
            PlaceHeadMinionOnStart();
        }

        int state = g_GameMangerScript.GetGameState();
        if (state == GAME_STATE_CHEARACTER_SELECT_ING && !b_SelecterShown)
        {
            CreateSelecterCharacters();
        }
        if (g_HeadMinion == null || (state != GAME_STATE_PLAY && state != GAME_STATE_STAGE_CLEAR))
        {
            return;
        }

        if (b_ExitPos)
        {
            MoveTailIntoExit();
        }
        else if (g_HeadMinion.GetMinionState() == MinionState.RUN && !g_HeadMinion.GetIsMinionMoving())
        {
            HeadMinionStep();
        }
    }

    #region SPAWN

    Transform MinionPrefab(int minionType)
    {
        if (minionType >= MINION_TYPE_SURVIVOR_OFFICEMAN_01)
        {
            return array_Survivor[minionType - MINION_TYPE_SURVIVOR_OFFICEMAN_01].transform;
        }
        return array_Minion[minionType - MINION_TYPE_SECURITY].transform;
    }

    MinionController CreateMinion(int minionType, Vector3 createPos, float angle)
    {
        for (int i = 0; i < a_MinionObjArray.Length; i++)
        {
            if (a_MinionObjArray[i] == null)
            {
                a_MinionTransform = EZ_PoolManager.Spawn(MinionPrefab(minionType), createPos, Quaternion.identity);
                a_MinionObjArray[i] = a_MinionTransform.GetComponent<MinionController>();
                a_MinionObjArray[i].SetArrayMinionIndex(i);
                a_MinionObjArray[i].SetMinionType(minionType);
                a_MinionObjArray[i].SetMinionAnimScript();
                a_MinionObjArray[i].SetInitDirection(angle);
                a_MinionObjArray[i].SetMinionIsMoving(false);
                a_MinionObjArray[i].SetSnakeTailIndex(-1);
                a_MinionObjArray[i].SetMinionState(MinionState.IDLE);
                a_MinionObjArray[i].transform.localScale = new Vector3(1, 1, 1);
                a_MinionObjArray[i].tag = "Untagged";
                return a_MinionObjArray[i];
            }
        }
        return null;
    }

    /// <summary>
    /// A character shown outside play: idle, and locked (grey, in its lock box) when not owned.
    /// </summary>
    MinionController CreateShowMinion(int minionType, Vector3 createPos, float angle)
    {
        MinionController minion = CreateMinion(minionType, createPos, angle);
        bool locked = !IsCharacterUnLocked(minionType);
        minion.CharacterLockBoxVisibleState(locked, GetPreminum(minionType));
        if (locked)
        {
            minion.LockCharacterChangeColor();
        }
        else
        {
            minion.UnlockCharacterChangeColor();
        }
        minion.SetMinionMotion(locked ? MinionState.LOCK : MinionState.IDLE);
        return minion;
    }

    bool IsCharacterUnLocked(int minionType)
    {
        for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++)
        {
            if (GameManager.Instance.g_Character_Data[i].n_TypeNum == minionType)
            {
                return GameManager.Instance.g_Character_Data[i].n_unLocked == 1;
            }
        }
        return false;
    }

    int GetPreminum(int minionType)
    {
        for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++)
        {
            if (GameManager.Instance.g_Character_Data[i].n_TypeNum == minionType)
            {
                return GameManager.Instance.g_Character_Data[i].n_Preminum;
            }
        }
        return 0;
    }

    public void RemoveGameObjMinion(int index)
    {
        EZ_PoolManager.Despawn(a_MinionObjArray[index].transform);
        a_MinionObjArray[index] = null;
    }

    public void AllRemoveGameObjMinion()
    {
        for (int i = 0; i < a_MinionObjArray.Length; i++)
        {
            if (a_MinionObjArray[i] != null)
            {
                RemoveGameObjMinion(i);
            }
        }
        g_HeadMinion = null;
        b_HeadPending = false;
        b_SelecterShown = false;
        a_TailList.Clear();
        n_SnakeTailCount = 0;
        System.Array.Clear(a_VictimArray, 0, a_VictimArray.Length);
    }

    public void AllRemoveSnakeTailMinion()
    {
        for (int i = 0; i < a_TailList.Count; i++)
        {
            RemoveGameObjMinion(a_TailList[i].GetArrayMinionIndex());
        }
        a_TailList.Clear();
    }

    public void TailMinionAllRemove()
    {
        n_SnakeTailCount = 0;
        n_ArrivedCount = 0;
    }

    public int RandomRange(int min, int max)
    {
        // Both ends are included, so RandomRange(0, 8) gives 0 to 8.
        return Random.Range(min, max + 1);
    }

    #endregion

    #region SHOW_CHARACTER

    public void PreviewPlayerCharacter()
    {
        CreateShowMinion(GameManager.Instance.N_PlayerCharacter, obj_PreviewPos.transform.position, 180f);
    }

    public void PreviewLastPlayerCharacter()
    {
        PreviewPlayerCharacter();
    }

    public void ElevatorPlayerCharacter()
    {
        CreateShowMinion(GameManager.Instance.N_PlayerCharacter, obj_ElevatorPos.transform.position, 180f);
    }

    /// <summary>
    /// The character in the elevator runs out of it.
    /// </summary>
    public void ElevatorPlayerCharacterMoveSequence()
    {
        for (int i = 0; i < a_MinionObjArray.Length; i++)
        {
            if (a_MinionObjArray[i] != null)
            {
                a_MinionObjArray[i].SetMinionMotion(MinionState.RUN);
                a_MinionObjArray[i].transform.DOMove(obj_ElevatorOutPos.transform.position, 1.5f);
            }
        }
    }

    public void FloorClearPlayerCharacter()
    {
        MinionController minion = CreateShowMinion(GameManager.Instance.N_PlayerCharacter, obj_ElevatorPos.transform.position, 180f);
        minion.SetMinionMotion(MinionState.FLOORCLEAR);
    }

    public void SetPlayerCharacter()
    {
        AllRemoveGameObjMinion();
        PreviewPlayerCharacter();
    }

    /// <summary>
    /// The gacha machine's lineup: every character the gacha can give, side by side.
    /// </summary>
    public void CreateGachaMinions()
    {
        AllRemoveGameObjMinion();
        for (int i = 0; i < GameManager.Instance.CharacterList.Count; i++)
        {
            CreateShowMinion(GameManager.Instance.CharacterList[i], obj_SelecterPos.transform.position + new Vector3(i * f_SelecterGap, 0, 0), 180f);
        }
    }

    /// <summary>
    /// The character the gacha gave, at the capsule.
    /// </summary>
    public void RandomMinion(Vector3 createPos, int minionType)
    {
        AllRemoveGameObjMinion();
        MinionController minion = CreateShowMinion(minionType, createPos, 180f);
        minion.transform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.4f, 2);
    }

    /// <summary>
    /// The character select lineup: every character in code order, tagged Minion so the selecter
    /// in front of it reacts to the one that stands there.
    /// </summary>
    void CreateSelecterCharacters()
    {
        AllRemoveGameObjMinion();
        for (int i = 0; i < array_Minion.Length; i++)
        {
            a_SelecterArray[i] = CreateShowMinion(MINION_TYPE_SECURITY + i, obj_SelecterPos.transform.position, 180f);
            a_SelecterArray[i].tag = "Minion";
        }
        b_SelecterShown = true;
        SetSelecterChatacterDefaultPos();
    }

    /// <summary>
    /// Puts the lineup back with the player character in front of the selecter.
    /// </summary>
    public void SetSelecterChatacterDefaultPos()
    {
        n_SelecterIndex = GameManager.Instance.N_PlayerCharacter - MINION_TYPE_SECURITY;
        MoveSelecterCharacter(0);
    }

    /// <summary>
    /// Slides the lineup by one character; direction 1 brings the next one in front, -1 the one
    /// before, within the lineup.
    /// </summary>
    void MoveSelecterCharacter(int direction)
    {
        if (!b_SelecterShown)
        {
            return;
        }
        n_SelecterIndex = Mathf.Clamp(n_SelecterIndex + direction, 0, a_SelecterArray.Length - 1);
        for (int i = 0; i < a_SelecterArray.Length; i++)
        {
            a_SelecterArray[i].transform.DOMoveX(obj_SelecterPos.transform.position.x + (i - n_SelecterIndex) * f_SelecterGap, direction == 0 ? 0f : 0.3f);
        }
    }

    public void SetSelectedCharacterNum(int minionType)
    {
        n_SelectedCharacterNum = minionType;
    }

    /// <summary>
    /// Makes the chosen character the player character and saves it.
    /// </summary>
    public void SetChangeMinionType(int minionType)
    {
        if (!IsCharacterUnLocked(minionType))
        {
            return;
        }
        GameManager.Instance.N_PlayerCharacter = minionType;
        GameManager.Instance.SaveData.SaveData_Player_Character = minionType;
        GameManager.Instance.Save();
        HeadMinionSpeedDefault();
    }

    /// <summary>
    /// The samurai, the character that comes with ad removal, on the remove-ad popup.
    /// </summary>
    public void RemoveAdCharacter()
    {
        CreateShowMinion(MINION_TYPE_SAMURAI, obj_PreviewPos.transform.position, 180f);
    }

    public void SuggestPreminumCharacter(int minionType)
    {
        CreateShowMinion(minionType, obj_PreviewPos.transform.position, 180f);
    }

    public void SetPlayer()
    {
        FirstNewAddMinions(0, 1);
    }

    public GameObject GetPlayer()
    {
        return g_HeadMinion != null ? g_HeadMinion.gameObject : obj_PreviewPos;
    }

    public void SetGameEndAngle()
    {
        if (g_HeadMinion != null)
        {
            g_HeadMinion.SetInitDirection(180f);
        }
    }

    public void SetPlayerSight(bool state)
    {
        obj_PlayerSight.SetActive(state);
        obj_PlayerSight.transform.localScale = new Vector3(GameManager.Instance.N_PlayerSightRange, 1, GameManager.Instance.N_PlayerSightRange);
    }

    public void SetPlayerDarkEffect(bool state)
    {
        obj_PlayerDark.SetActive(state);
    }

    public void AllRemovePlayerDarkEffect()
    {
        obj_PlayerDark.SetActive(false);
    }

    #endregion

    #region PLAY

    /// <summary>
    /// Makes the hero of the selected character. It stands on the map's start tile as soon as a
    /// map with one is loaded (the flows build the map right after this).
    /// </summary>
    public void FirstNewAddMinions(int startIndex, int addCount)
    {
        g_HeadMinion = CreateMinion(GameManager.Instance.N_PlayerCharacter, g_MinionCreatePos.transform.position, 0f);
        g_HeadMinion.tag = "HeadMinion";
        g_HeadMinion.gameObject.SetActive(false);
        a_TailList.Clear();
        n_SnakeTailCount = startIndex;
        n_ArrivedCount = 0;
        b_HeadPending = addCount > 0;
        PlaceHeadMinionOnStart();
    }

    void PlaceHeadMinionOnStart()
    {
        for (int i = 0; i < arrayMinionYHight; i++)
        {
            for (int j = 0; j < arrayMinionXWidth; j++)
            {
                if (g_ArrayManagerScript.GetTileType(i, j) == MAP_TILE_START)
                {
                    // The start cell is read once; after that it is a plain cell, so a later map
                    // must bring its own start.
                    g_ArrayManagerScript.RemoveTileArrayPos(i, j);
                    b_HeadPending = false;
                    g_HeadMinion.gameObject.SetActive(true);
                    g_HeadMinion.transform.position = arrayMinionsVectorPos[i, j];
                    g_HeadMinion.SetCurrentXYPos(i, j);
                    g_HeadMinion.SetTargetXYPos(i, j);
                    g_CameraManagerScript.SetHeadminion(g_HeadMinion.transform);
                    for (int k = 0; k < arrayMinionYHight; k++)
                    {
                        for (int m = 0; m < arrayMinionXWidth; m++)
                        {
                            if (a_VictimArray[k, m] != null)
                            {
                                a_VictimArray[k, m].SetHeadMinionTransform(g_HeadMinion.transform);
                            }
                        }
                    }
                    return;
                }
            }
        }
    }

    public void HeadMinionSetDefaultState()
    {
        n_HeadDirection = MOVE_DIRECTION_NULL;
        b_ExitPos = false;
        CancelInvoke("ChainSawDisapper");
        HeadMinionSpeedDefault();
        if (g_HeadMinion != null)
        {
            g_HeadMinion.SetMinionState(MinionState.IDLE);
            g_HeadMinion.SetMinionMotion(MinionState.IDLE);
            g_HeadMinion.SetVisibleSword(g_HeadMinion.GetMinionType(), false, 0);
        }
    }

    public void HeadMinionSpeedDefault()
    {
        for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++)
        {
            if (GameManager.Instance.g_Character_Data[i].n_TypeNum == GameManager.Instance.N_PlayerCharacter)
            {
                GameManager.Instance.F_MinionMoveSpeed = GameManager.Instance.g_Character_Data[i].f_Speed;
                GameManager.Instance.F_MinionBoostTime = GameManager.Instance.g_Character_Data[i].f_BoostTime;
            }
        }
    }

    public void SetKeyInputState(bool state)
    {
        b_KeyInputState = state;
    }

    public void SetTutorialDone()
    {
        b_TutorialDone = true;
        if (g_GameMangerScript.GetGameState() == GAME_STATE_TUTORIAL)
        {
            g_GameMangerScript.SetGameState(GAME_STATE_PLAY);
        }
    }

    bool IsTutorial()
    {
        return !b_TutorialDone && GameManager.Instance.N_Selected_Floor == 1;
    }

    /// <summary>
    /// A swipe (DefaultKeyScript). In the character select it slides the lineup. In play a swipe
    /// along the way the hero already runs is a boost; any other turns the hero. On floor 1 the
    /// tutorial takes only the swipe its hint shows.
    /// </summary>
    public void SetSwipeDirection(int direction)
    {
        if (g_GameMangerScript.GetGameState() == GAME_STATE_CHEARACTER_SELECT_ING)
        {
            MoveSelecterCharacter(direction == MOVE_DIRECTION_LEFT ? 1 : (direction == MOVE_DIRECTION_RIGHT ? -1 : 0));
            return;
        }

        if (g_HeadMinion == null || b_HeadPending || g_HeadMinion.GetMinionState() == MinionState.DIE_ON)
        {
            return;
        }

        bool boost = direction == n_HeadDirection;

        if (IsTutorial())
        {
            // The hints: up, right, down, left, then the boost popup, then right (x1) and right again (x2).
            int step = g_UIManagerScript.GetTutorialStep();
            bool hint = step == 2 && direction == MOVE_DIRECTION_FORWARD || step == 5 && direction == MOVE_DIRECTION_RIGHT
                || step == 8 && direction == MOVE_DIRECTION_BACK || step == 11 && direction == MOVE_DIRECTION_LEFT
                || (step == 16 || step == 19) && direction == MOVE_DIRECTION_RIGHT;
            if (step == 2 || step == 5 || step == 8 || step == 11 || step == 14 || step == 16 || step == 19)
            {
                if (!hint)
                {
                    return;
                }
                if (step < 14)
                {
                    g_UIManagerScript.SetTutorialStep(step + 1, f_TutorialRunTime);
                }
                else
                {
                    g_UIManagerScript.BoostTutorialStep(step + 1);
                }
            }
        }
        else if (!b_KeyInputState)
        {
            return;
        }

        if (boost)
        {
            HeadMinionBoost();
            return;
        }

        n_HeadDirection = direction;
        g_HeadMinion.SetCurDirection(direction);
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_PLAYER_TURN);
        if (g_HeadMinion.GetMinionState() != MinionState.RUN)
        {
            g_HeadMinion.SetMinionState(MinionState.RUN);
            g_HeadMinion.SetMinionMotion(MinionState.RUN);
        }
    }

    void HeadMinionBoost()
    {
        if (g_UIManagerScript.GetCountBoostCoolTime() != 0)
        {
            return;
        }
        if (GameManager.Instance.N_PlayerCharacter == MINION_TYPE_SWAT)
        {
            // The SWAT fires the shotgun instead, while its gauge has shots.
            if (g_UIManagerScript.SWATBoostGage())
            {
                g_HeadMinion.ShotgunAniStart();
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_SHOOT_GUN);
            }
            return;
        }
        for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++)
        {
            if (GameManager.Instance.g_Character_Data[i].n_TypeNum == GameManager.Instance.N_PlayerCharacter)
            {
                GameManager.Instance.F_MinionMoveSpeed = GameManager.Instance.g_Character_Data[i].f_BoostSpeed;
            }
        }
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BOOST);
        g_UIManagerScript.LeftBoostTimeStart();
    }

    bool IsWalkable(int yPos, int xPos)
    {
        if (yPos < 0 || xPos < 0 || yPos >= arrayMinionYHight || xPos >= arrayMinionXWidth)
        {
            return false;
        }
        int tile = g_ArrayManagerScript.GetTileType(yPos, xPos);
        return tile < MAP_TIME_WALL && tile != MAP_TILE_FORCECLOSE_EXITDOOR;
    }

    /// <summary>
    /// The head has reached its cell: it goes on one more cell the way it faces, unless a wall, a
    /// block or the closed door is there. The chain moves up behind it, and a waiting victim in
    /// the next cell gets the free cell at the end of the chain.
    /// </summary>
    void HeadMinionStep()
    {
        int curY = g_HeadMinion.GetCurYPos();
        int curX = g_HeadMinion.GetCurXPos();
        int nextY = curY;
        int nextX = curX;
        switch (n_HeadDirection)
        {
            case MOVE_DIRECTION_FORWARD:
                nextY++;
                break;
            case MOVE_DIRECTION_BACK:
                nextY--;
                break;
            case MOVE_DIRECTION_RIGHT:
                nextX++;
                break;
            case MOVE_DIRECTION_LEFT:
                nextX--;
                break;
            default:
                return;
        }

        if (!IsWalkable(nextY, nextX))
        {
            g_HeadMinion.SetMinionMotion(MinionState.IDLE);
            return;
        }

        int freeY = n_SnakeTailCount > 0 ? a_SnakeTailArray[n_SnakeTailCount - 1, 0] : curY;
        int freeX = n_SnakeTailCount > 0 ? a_SnakeTailArray[n_SnakeTailCount - 1, 1] : curX;
        for (int k = n_SnakeTailCount - 1; k > 0; k--)
        {
            a_SnakeTailArray[k, 0] = a_SnakeTailArray[k - 1, 0];
            a_SnakeTailArray[k, 1] = a_SnakeTailArray[k - 1, 1];
        }
        if (n_SnakeTailCount > 0)
        {
            a_SnakeTailArray[0, 0] = curY;
            a_SnakeTailArray[0, 1] = curX;
        }

        MinionController victim = a_VictimArray[nextY, nextX];
        if (victim != null)
        {
            a_VictimArray[nextY, nextX] = null;
            a_SnakeTailArray[n_SnakeTailCount, 0] = freeY;
            a_SnakeTailArray[n_SnakeTailCount, 1] = freeX;
            n_SnakeTailCount++;
            a_TailList.Add(victim);
        }

        g_HeadMinion.SetTargetXYPos(nextY, nextX);
        g_HeadMinion.SetFromPos(g_HeadMinion.transform.position);
        g_HeadMinion.SetToPos(arrayMinionsVectorPos[nextY, nextX]);
        g_HeadMinion.SetMinionIsMoving(true);
        g_HeadMinion.SetMinionMotion(MinionState.RUN);
        for (int k = 0; k < a_TailList.Count; k++)
        {
            a_TailList[k].SetMinionIsMoving(true);
        }
    }

    /// <summary>
    /// A minion finished its step. A rescued victim that reached its place in the chain is now a
    /// tail.
    /// </summary>
    public void SetMinionToArray(MinionController minion, int arrayYPos, int arrayXPos)
    {
        minion.SetCurrentXYPos(arrayYPos, arrayXPos);
        if (minion.GetMinionState() == MinionState.TAIL_CREATED_RUN)
        {
            minion.tag = "TailMinion";
        }
    }

    public int GetSnakeTailCount()
    {
        return n_SnakeTailCount;
    }

    public void CreateVictim(int minionType, Vector3 createPos, int arrayYPos, int arrayXPos, float angle)
    {
        MinionController victim = CreateMinion(minionType, createPos, angle);
        victim.SetCurrentXYPos(arrayYPos, arrayXPos);
        victim.SetTargetXYPos(arrayYPos, arrayXPos);
        victim.tag = "Minion";
        victim.SetMinionState(MinionState.WAIT_FOR_HEAD);
        victim.SetMinionMotion(MinionState.IDLE);
        if (g_HeadMinion != null && !b_HeadPending)
        {
            victim.SetHeadMinionTransform(g_HeadMinion.transform);
        }
        a_VictimArray[arrayYPos, arrayXPos] = victim;
    }

    /// <summary>
    /// Arms or disarms the hero: the weapon in its hands (whose hit area knocks zombies down) with
    /// a first swing or shot.
    /// </summary>
    public void HeadMinionWeaponIsVisble(bool state)
    {
        g_HeadMinion.SetVisibleSword(g_HeadMinion.GetMinionType(), state, state ? 1 : 0);
        if (state && GameManager.Instance.N_PlayerCharacter == MINION_TYPE_SWAT)
        {
            g_HeadMinion.ShotgunAniStart();
        }
        else if (state)
        {
            g_HeadMinion.SlashAniStart();
        }
    }

    public void InvokeChainSawDisapperAni()
    {
        CancelInvoke("ChainSawDisapper");
        Invoke("ChainSawDisapper", f_ChainSawTime);
    }

    void ChainSawDisapper()
    {
        if (g_HeadMinion != null)
        {
            HeadMinionWeaponIsVisble(false);
        }
    }

    /// <summary>
    /// The hero is caught (or time ran out): it stops, falls, and the fail screen follows.
    /// </summary>
    public void HeadMinionDie(MinionState state)
    {
        if (g_HeadMinion == null || g_HeadMinion.GetMinionState() == MinionState.DIE_ON)
        {
            return;
        }
        b_KeyInputState = false;
        g_HeadMinion.SetMinionIsMoving(false);
        g_HeadMinion.SetMinionState(state);
        g_HeadMinion.SetMinionMotion(state);
        for (int k = 0; k < a_TailList.Count; k++)
        {
            a_TailList[k].SetMinionIsMoving(false);
            a_TailList[k].SetMinionState(MinionState.GAME_FAIL);
            a_TailList[k].SetMinionMotion(MinionState.GAME_FAIL);
        }
        g_GameMangerScript.SetGameState(GAME_STATE_OVER_START);
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_PLAYER_DYING);
        GameManager.Instance.SaveData.SaveData_GameOver_Count++;
        GameManager.Instance.Save();
        g_UIManagerScript.StageFailStart();
    }

    #endregion

    #region EXIT

    /// <summary>
    /// false when a stage starts: nobody is at the exit yet.
    /// </summary>
    public void SetExitPos(bool state)
    {
        b_ExitPos = state;
        if (!state)
        {
            n_ArrivedCount = 0;
        }
    }

    /// <summary>
    /// The head or a tail reached the open exit door. The head waits there while the tails walk
    /// in after it; when all are in, the next stage of the floor starts or the floor is cleared.
    /// </summary>
    public void ArrivedMinionClearArea()
    {
        n_ArrivedCount++;
        if (n_ArrivedCount == 1)
        {
            b_ExitPos = true;
            g_HeadMinion.SetMinionState(MinionState.FLOORCLEAR);
            g_HeadMinion.SetMinionMotion(MinionState.FLOORCLEAR);
        }
        if (n_ArrivedCount < 1 + n_SnakeTailCount)
        {
            return;
        }

        b_ExitPos = false;
        g_GameMangerScript.SetGameState(GAME_STATE_STAGE_CLEAR_END);
        if (GameManager.Instance.N_Floor_Stage_Count + 1 < GameManager.Instance.N_Floor_Stage_Play_Count)
        {
            g_UIManagerScript.NextStageStart();
        }
        else
        {
            g_UIManagerScript.FloorClearStart();
        }
    }

    void MoveTailIntoExit()
    {
        for (int k = 0; k < a_TailList.Count; k++)
        {
            if (a_TailList[k].GetIsMinionMoving())
            {
                return;
            }
        }
        int doorY = g_HeadMinion.GetYPos();
        int doorX = g_HeadMinion.GetXPos();
        for (int k = n_SnakeTailCount - 1; k > 0; k--)
        {
            a_SnakeTailArray[k, 0] = a_SnakeTailArray[k - 1, 0];
            a_SnakeTailArray[k, 1] = a_SnakeTailArray[k - 1, 1];
        }
        a_SnakeTailArray[0, 0] = doorY;
        a_SnakeTailArray[0, 1] = doorX;
        for (int k = 0; k < a_TailList.Count; k++)
        {
            a_TailList[k].SetMinionIsMoving(true);
        }
    }

    #endregion
}
