/*
 * Tracks the small monsters on the grid map. CreateZombie spawns pooled prefabs into the first
 * free one of 100 slots and counts them. The remove methods either mark monsters for removal or
 * return them to the pool. Each frame, Update reads the game state and, only while in play, checks
 * the on-map count and steps a small monster state switch. Waves raise the expected on-map count
 * by a growing amount and clear items, and RestartMonsterData resets the counters. Other scripts
 * share the count through DiscountCurMonster and GetCurMonsterCount, and each spawned monster
 * keeps its slot index for later lookup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DarkTonic.MasterAudio;
using DG.Tweening;
using EZ_Pooling;



public class MonsterArrayManager : _ConstData
{
    public GameStateManager g_GameMangerScript;
    public MinionArrayManager g_MinionManagerScript;
    public UIManagerGameScene g_UIManagerScript;
    public ArrayManager g_ArrayManagerScript;
    public ItemManager g_ItemManagerScript;
    public ParticleManager g_ParticleManagerScript;

    /// <summary>
    /// Copied from the game state manager at the start of every frame; GameProcess compares it with
    /// GAME_STATE_PLAY.
    /// </summary>
    public int t_nGameState;
    /// <summary>
    /// Drives the MonsterProcess switch and is set through SetMonsterState, including from inside
    /// that switch.
    /// </summary>
    public int t_nMonsterState;

    private int n_Map;
    private int n_MonsterType;
    private int n_BossType;

    private int n_CurCreateCount = 0;
    /// <summary>
    /// Raised by waves and by each spawn, and lowered only through DiscountCurMonster; a sword hit
    /// reads it to decide whether the wave is cleared.
    /// </summary>
    private int n_CurOnMapMonCount = 0;
    private int n_BoomParticleNum = 0;

    private int n_MiddleMonType = 0;

    public int n_CurWaveCount = 0;

    private Vector3 v_BoomParticlePos;

    public GameObject g_ArrayMonsterPos;


    /// <summary>
    /// Slot table of live monsters, sized to 100 in InitThisData; a null entry is a free slot, and
    /// a monster is handed its slot index on spawn.
    /// </summary>
    private MonsterManager[] a_MonsterObjArray;

    /// <summary>
    /// Set once the on-map count drops to zero or below, and cleared again when the next wave is
    /// created.
    /// </summary>
    private bool b_IsWaitMinion = false;

    /// <summary>
    /// Prefabs indexed by the type switch in CreateZombie, so the five zombie types need five
    /// entries in that order.
    /// </summary>
    public GameObject[] array_Monster;
    private Transform a_MonsterKindTransform;

    private int n_MonsterArrayNum;

    private MemoryPool monsterPool = new MemoryPool();

    void Awake()
    {
        InitThisData();
    }

    void InitThisData()
    {
        // The slots are allocated here, so no slot method may run before Awake. The switch then
        // sets the normal and boss types for n_Map; a map that matches no case leaves both types
        // unchanged.
        a_MonsterObjArray = new MonsterManager[100];
        switch(n_Map)
        {
            case MAP_FOREST_FROG:
                n_MonsterType = FOREST_MONSTER_TYPE_SPRING_FROG;
                n_BossType = BOSS_MONSTER_TYPE_WALK_FROG;
                break;
            case MAP_FOREST_OWL:
                n_MonsterType = FOREST_MONSTER_TYPE_SPRING_OWL;
                n_BossType = BOSS_MONSTER_TYPE_WALK_OWL;
                break;
            case MAP_FOREST_DEER:
                n_MonsterType = FOREST_MONSTER_TYPE_SPRING_DEER;
                n_BossType = BOSS_MONSTER_TYPE_WALK_DEER;
                break;
            case MAP_FOREST_WOLF:
                n_MonsterType = FOREST_MONSTER_TYPE_SPRING_WOLF;
                n_BossType = BOSS_MONSTER_TYPE_WALK_WOLF;
                break;
            case MAP_FOREST_BEAR:
                n_MonsterType = FOREST_MONSTER_TYPE_SPRING_BEAR;
                n_BossType = BOSS_MONSTER_TYPE_WALK_BEAR;
                break;
            case MAP_ICE_OCTO:
                n_MonsterType = MONSTER_TYPE_FIX_OCTO;
                n_BossType = BOSS_MONSTER_TYPE_OCTO;
                break;
        }

        RestartMonsterData();
    }

    /// <summary>
    /// Zeroes the wave and count fields but leaves the slot array and b_IsWaitMinion as they are.
    /// </summary>
    public void RestartMonsterData()
    {

        n_CurWaveCount = 0;
        n_CurCreateCount = 0;
        n_CurOnMapMonCount = 0;
    }

    public void CheckCurMonsterCountOnMap()
    {
        // GameProcess calls this every frame while playing, but the flag guard makes it switch
        // only once per wave.
        if ((n_CurOnMapMonCount <= 0) && ( b_IsWaitMinion == false))
        {
            b_IsWaitMinion = true;
        }
    }

    /// <summary>
    /// Starts a wave: one more wave, a larger expected count, the monster type reset to the first
    /// standing zombie, all items removed, and the wait flag cleared so the next empty map can set
    /// it again.
    /// </summary>
    public void CreateNextMonsterWave()
    {


        n_CurWaveCount++;
        // n_CurCreateCount is reset only by RestartMonsterData, so each wave adds one more than the
        // last: waves 1, 2 and 3 add 1, 2 and 3, so 6 are expected on the map in all.
        n_CurCreateCount++;
        n_CurOnMapMonCount+= n_CurCreateCount;

        n_MonsterType = MONSTER_TYPE_STAND_ZOMBIE_01;

        g_ItemManagerScript.AllRemoveItem();

        b_IsWaitMinion = false;

    }


    public void SetGameObjCardSoliderMonster(int type, int count)
    {
        int n_Xpos, n_Ypos, n_Type;
        Vector3 v_CreatePos;

        int n_CreateCount = 0;
        int n_InitArrayBlankCount = 0;

        // Only the tiles the random picks below can reach are counted.
        for (int i = GameManager.Instance.N_MapStartXWidth + 1; i < GameManager.Instance.N_MapLastXWidth - 1; i++)
        {
            for (int k = GameManager.Instance.N_MapStartYHeight + 1; k < GameManager.Instance.N_MapLastYHeight - 1; k++)
            {
                // Arguments go Y first, then X, the same order as checkTileArrayPos below.
                if(g_ArrayManagerScript.IsTileBlankState(k, i))
                {
                    n_InitArrayBlankCount++;
                }
            }
        }


        // Clamped so the retry loop below can finish: with 5 free tiles and a count of 8, only 5
        // are placed.
        if(n_InitArrayBlankCount <= count)
        {
            count =  n_InitArrayBlankCount;
        }

        // The loop ends once count tiles are placed, so count 0 places nothing.
        for (int i = 0; i < a_MonsterObjArray.Length && n_CreateCount < count; i++)
        {
            if (a_MonsterObjArray[i] == null)
            {
                // Integer Random.Range excludes its maximum, so with start 0 and last 10, x falls
                // in 1..8, the same span the counting loop covers.
                n_Xpos = UnityEngine.Random.Range(GameManager.Instance.N_MapStartXWidth + 1, GameManager.Instance.N_MapLastXWidth - 1);
                n_Ypos = UnityEngine.Random.Range(GameManager.Instance.N_MapStartYHeight + 1, GameManager.Instance.N_MapLastYHeight - 1); 

                if (g_ArrayManagerScript.checkTileArrayPos(n_Ypos, n_Xpos, MAP_TILE_ZOMBIE_NORMAL) == true)
                {
                    // The integer overload draws from MIDDLE_MONSTER_TYPE_CLOVER up to but not
                    // including MIDDLE_MONSTER_TYPE_HEART.
                    n_Type = UnityEngine.Random.Range(MIDDLE_MONSTER_TYPE_CLOVER, MIDDLE_MONSTER_TYPE_HEART);
                    // The minion create point is offset by the tile X on the world x axis and by
                    // the tile Y on the world z axis, keeping its height.
                    v_CreatePos = new Vector3(g_MinionManagerScript.g_MinionCreatePos.transform.position.x + n_Xpos, 
                        g_MinionManagerScript.g_MinionCreatePos.transform.position.y, 
                        g_MinionManagerScript.g_MinionCreatePos.transform.position.z + n_Ypos);
                    n_CreateCount++;
                }
                else
                {
                    // A rejected tile retries the same slot; count is capped at the free tiles
                    // these picks reach, so one is found.
                    i = i - 1;
                    continue;
                }
            }
        }

    }


    public void SetMonsterState(int state)
    {
        t_nMonsterState = state;
    }

    public void SetMonsterType(int type)
    {
        n_MonsterType = type;
    }


    /// <summary>
    /// Game state is pulled every frame rather than pushed, so a change takes effect on the next
    /// Update.
    /// </summary>
    void Update()
    {
        t_nGameState = g_GameMangerScript.GetGameState();

        GameProcess();
    }

    void GameProcess()
    {
        if (t_nGameState == GAME_STATE_PLAY)
        {
            CheckCurMonsterCountOnMap();
            MonsterProcess();
        }
    }


    /// <summary>
    /// Only two states do work. CREATE becomes IDLE on the next frame. UP_DOWN_START moves to
    /// UP_DOWN_ING before firing, so the boom particle plays once per start.
    /// </summary>
    void MonsterProcess()
    {
        switch(t_nMonsterState)
        {
            case MONSTER_STATE_BLANK:
                break;
            case MONSTER_STATE_IDLE:
                break;
            case MONSTER_STATE_CREATE:
                SetMonsterState(MONSTER_STATE_IDLE);
                break;
            case MONSTER_STATE_UP_DOWN_START:
                SetMonsterState(MONSTER_STATE_UP_DOWN_ING);
                g_ParticleManagerScript.SetBoomParticle(n_BoomParticleNum, v_BoomParticlePos, 1.0f, false, null, MOVE_DIRECTION_NULL);
                break;
            case MONSTER_STATE_UP_DOWN_ING:
                break;
            case MONSTER_STATE_REMOVE:
                break;
            case MONSTER_STATE_ING_REMOVE:
                break;
            case MONSTER_STATE_ATTACKED_START:
                break;
            case MONSTER_STATE_ATTACKED_ING:
                break;
        }
    }

    /// <summary>
    /// Lowers the on-map count by one with no floor, so it can go below zero;
    /// CheckCurMonsterCountOnMap treats that like zero.
    /// </summary>
    public void DiscountCurMonster()
    {
        n_CurOnMapMonCount--;
    }

    public int GetCurMonsterCount()
    {
        return n_CurOnMapMonCount;
    }

    /// <summary>
    /// SetCreateItem runs as soon as the coroutine is started; the yield only ends the coroutine
    /// one frame later.
    /// </summary>
    IEnumerator CreateItemCoroutine(int itemType, Vector3 createPos, int YPos, int XPos)
    {
        g_ItemManagerScript.SetCreateItem(itemType, createPos, YPos, XPos);

        yield return null;
    }
    
    //Zombie Monster 한개 생성
    public void CreateZombie(int type, Vector3 createPos, int arrayYPos, int arrayXPos, int direction)
    {
        int i;

        // Maps the zombie type to its prefab index in array_Monster; a type that matches no case
        // reuses the index from the previous call, which starts at 0.
        switch (type)
        {
            case MONSTER_TYPE_STAND_ZOMBIE_01:
                n_MonsterArrayNum = 0;
                break;
            case MONSTER_TYPE_STAND_ZOMBIE_02:
                n_MonsterArrayNum = 1;
                break;
            case MONSTER_TYPE_HALF_ZOMBIE:
                n_MonsterArrayNum = 2;
                break;
            case MONSTER_TYPE_GAS_ZOMBIE:
                n_MonsterArrayNum = 3;
                break;
            case MONSTER_TYPE_BLOOD_ZOMBIE:
                n_MonsterArrayNum = 4;
                break;
        }

        // Fills only the first free slot; with all 100 taken, nothing spawns and the count does
        // not rise.
        for (i = 0; i < a_MonsterObjArray.Length; i++)
        {
            if (a_MonsterObjArray[i] == null)
            {
                // Spawned through the pool, so the instance may be a reused one; the calls below
                // reset its slot, type, tile position, facing and state, and enable its collider
                // again.
                a_MonsterKindTransform = EZ_PoolManager.Spawn(array_Monster[n_MonsterArrayNum].transform, createPos, Quaternion.identity);
                a_MonsterObjArray[i] = a_MonsterKindTransform.GetComponent<MonsterManager>();
                a_MonsterObjArray[i].transform.DOMove(createPos, 2.0f);
                // Passing i lets the monster report its slot back, which
                // RemoveGameObjMonsterByIndex relies on.
                a_MonsterObjArray[i].SetArrayMonsterDefaultData(i, type, arrayYPos, arrayXPos, 0);
                a_MonsterObjArray[i].SetInitDirection(direction);
                a_MonsterObjArray[i].SetMonsterScript(type);
                a_MonsterObjArray[i].SetMonsterState(MONSTER_STATE_CREATE);
                a_MonsterObjArray[i].transform.GetComponentInChildren<CapsuleCollider>().enabled = true;
                // Each monster placed on the map raises the count a sword hit reads; a knock-down does not lower it.
                n_CurOnMapMonCount++;
                
                break;
            }
        }


    }

    /// <summary>
    /// Returns the slot's object to the pool and frees the slot; the slot must hold a monster, and
    /// lowering the on-map count is left to DiscountCurMonster.
    /// </summary>
    public void RemoveGameObjMonster(int monsterIndex)
    {

        EZ_PoolManager.Despawn(a_MonsterObjArray[monsterIndex].transform);
        a_MonsterObjArray[monsterIndex] = null;
    }

    /// <summary>
    /// Works from any child of the monster, since the lookup walks up to its MonsterManager; it
    /// only requests removal through the monster's state and leaves the slot filled.
    /// </summary>
    public void RemoveGameObjMonsterByIndex(GameObject obj)
    {
        int index = obj.GetComponentInParent<MonsterManager>().GetArrayMonsterIndex();

        a_MonsterObjArray[index].GetComponent<MonsterManager>().SetMonsterState(MONSTER_STATE_REMOVE);
    }

    /// <summary>
    /// Requests removal for every occupied slot, then clears all items; slots are freed only by
    /// RemoveGameObjMonster.
    /// </summary>
    public void AllDestorySmallMonster()
    {
        for (int i = 0; i < a_MonsterObjArray.Length; i++)
        {
            if (a_MonsterObjArray[i] != null)
            {
                a_MonsterObjArray[i].GetComponent<MonsterManager>().SetMonsterState(MONSTER_STATE_REMOVE);
            }
        }

        g_ItemManagerScript.AllRemoveItem();
    }

    /// <summary>
    /// Checks every slot instead of stopping at the first match, so all monsters recorded on tile
    /// (YPos, XPos) are marked.
    /// </summary>
    public void DestorySmallMonster(int YPos, int XPos)
    {
        for (int i = 0; i < a_MonsterObjArray.Length; i++)
        {
            if (a_MonsterObjArray[i] != null
                && (a_MonsterObjArray[i].GetComponent<MonsterManager>().GetYPos() == YPos 
                && a_MonsterObjArray[i].GetComponent<MonsterManager>().GetXPos() == XPos))
            {
               a_MonsterObjArray[i].GetComponent<MonsterManager>().SetMonsterState(MONSTER_STATE_REMOVE);
            }
        }
    }
}
