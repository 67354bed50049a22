/*
 * Moves one pooled zombie around the level grid. SetArrayMonsterDefaultData resets the zombie's
 * slot, type, cell and state. SetInitDirection turns the model, and SetMonsterScript starts the
 * action routine for standing zombies. Update moves a zombie in MONSTER_STATE_MOVE one cell at a
 * time during play: it picks the next cell from n_MoveDirection and waits whenever that cell is
 * off the grid or blocked. SetMonsterState forwards every accepted state to MoveMonsterController.
 * A SIT state counts a kill and becomes REMOVE, which after f_MonsterRemoveTime hands the slot
 * index back to MonsterArrayManager.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// On the root of each pooled zombie: its slot, type, grid cell and state. A walking zombie moves
/// cell by cell the way MonsterController turned it; a zombie knocked down by a weapon is out and
/// goes back to the pool.
/// </summary>
public class MonsterManager : _ConstData
{
    private MonsterArrayManager g_MonsterArrayManagerScript;
    private ArrayManager g_ArrayManagerScript;
    private GameStateManager g_GameStateManagerScript;
    private MonsterController g_MonsterControllerScript;
    private MoveMonsterController g_MoveMonsterControllerScript;
    private AudioManager g_AudioManagerScript;

    public float f_MonsterMoveSpeed = 1.0f;
    public float f_MonsterRemoveTime = 1.0f;

    private int n_ArrayMonsterIndex;
    private int n_MonsterType;
    private int n_YPos;
    private int n_XPos;
    private int n_Etc;
    private int n_MonsterState;
    private int n_MoveDirection;

    private bool b_IsMoving;
    private int n_TargetYPos;
    private int n_TargetXPos;

    /// <summary>
    /// Managers are found by object name, and any that is absent leaves its field null; the two
    /// controllers come from this object's children.
    /// </summary>
    void Awake()
    {
        if (GameObject.Find("MonsterArrayManager") != null)
        {
            g_MonsterArrayManagerScript = GameObject.Find("MonsterArrayManager").GetComponent<MonsterArrayManager>();
        }
        if (GameObject.Find("ArrayManager") != null)
        {
            g_ArrayManagerScript = GameObject.Find("ArrayManager").GetComponent<ArrayManager>();
        }
        if (GameObject.Find("GameStateManager") != null)
        {
            g_GameStateManagerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();
        }
        if (GameObject.Find("AudioManager") != null)
        {
            g_AudioManagerScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        }
        g_MonsterControllerScript = GetComponentInChildren<MonsterController>();
        g_MoveMonsterControllerScript = GetComponentInChildren<MoveMonsterController>();
    }

    /// <summary>
    /// BLANK keeps Update from moving the zombie until a MOVE state arrives. Clearing b_IsMoving
    /// means a reused zombie picks a new target from its new cell instead of finishing an old step.
    /// </summary>
    public void SetArrayMonsterDefaultData(int index, int type, int arrayYPos, int arrayXPos, int etc)
    {
        n_ArrayMonsterIndex = index;
        n_MonsterType = type;
        n_YPos = arrayYPos;
        n_XPos = arrayXPos;
        n_Etc = etc;
        n_MonsterState = MONSTER_STATE_BLANK;
        b_IsMoving = false;
    }

    public int GetArrayMonsterIndex()
    {
        return n_ArrayMonsterIndex;
    }

    public int GetYPos()
    {
        return n_YPos;
    }

    public int GetXPos()
    {
        return n_XPos;
    }

    public void SetInitDirection(int direction)
    {
        n_MoveDirection = direction;
        // Only the child model turns, by 90 degrees per step from MOVE_DIRECTION_FORWARD; a
        // direction one above FORWARD gives 90 and two above gives 180. The root stays unrotated,
        // so grid steps use world axes.
        g_MonsterControllerScript.transform.localEulerAngles = new Vector3(0, (direction - MOVE_DIRECTION_FORWARD) * 90f, 0);
    }

    /// <summary>
    /// The standing zombies get up and walk (MonsterController's action chain); the others stay
    /// where the map puts them.
    /// </summary>
    public void SetMonsterScript(int type)
    {
        if (type == MONSTER_TYPE_STAND_ZOMBIE_01 || type == MONSTER_TYPE_STAND_ZOMBIE_02)
        {
            g_MonsterControllerScript.StartActionRoutine();
        }
    }

    public void SetMonsterMoveDirection(int direction)
    {
        // The model is not turned here, and the new direction only takes effect once the current
        // step ends, because Update picks a target only while b_IsMoving is false.
        n_MoveDirection = direction;
    }

    public void SetMonsterState(int state)
    {
        // A zombie that is out stays out until the pool hands it out again.
        if (n_MonsterState == MONSTER_STATE_REMOVE)
        {
            return;
        }

        n_MonsterState = state;
        // The state is forwarded before the switch, so a SIT reaches MoveMonsterController first
        // and the REMOVE that follows reaches it second.
        g_MoveMonsterControllerScript.SetMoveMonsterState(state);

        switch (state)
        {
            case MONSTER_STATE_SIT:
                // Knocked down by a weapon: the zombie is out.
                GameManager.Instance.SaveData.SaveData_Kill_Zombie_Count++;
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_ZOMBIE_DIE);
                // The recursive call gets past the REMOVE guard because the state is still SIT at
                // this point.
                SetMonsterState(MONSTER_STATE_REMOVE);
                break;
            case MONSTER_STATE_REMOVE:
                b_IsMoving = false;
                StartCoroutine(RemoveMonster());
                break;
        }
    }

    IEnumerator RemoveMonster()
    {
        // During this wait the zombie stays in the scene, and SetMonsterState ignores any new
        // state.
        yield return new WaitForSeconds(f_MonsterRemoveTime);
        g_MonsterArrayManagerScript.RemoveGameObjMonster(n_ArrayMonsterIndex);
    }

    void Update()
    {
        // When the game leaves GAME_STATE_PLAY, a zombie stops in the middle of a step and carries
        // on from the same spot later.
        if (n_MonsterState != MONSTER_STATE_MOVE || g_GameStateManagerScript.GetGameState() != GAME_STATE_PLAY)
        {
            return;
        }

        // Example: standing on y=2, x=3 and facing forward, the target becomes y=3, x=3.
        if (!b_IsMoving)
        {
            n_TargetYPos = n_YPos;
            n_TargetXPos = n_XPos;
            switch (n_MoveDirection)
            {
                case MOVE_DIRECTION_FORWARD:
                    n_TargetYPos++;
                    break;
                case MOVE_DIRECTION_BACK:
                    n_TargetYPos--;
                    break;
                case MOVE_DIRECTION_RIGHT:
                    n_TargetXPos++;
                    break;
                case MOVE_DIRECTION_LEFT:
                    n_TargetXPos--;
                    break;
            }
            // Zombies walk on the floor only: not into walls, blocks or the exit door.
            if (n_TargetYPos < 0 || n_TargetXPos < 0 || n_TargetYPos >= GameManager.Instance.N_ArrayMinionYHight || n_TargetXPos >= GameManager.Instance.N_ArrayMinionXWidth)
            {
                // The return leaves b_IsMoving false, so the same cell is tested again every frame
                // and the zombie waits until its direction changes.
                return;
            }
            int tile = g_ArrayManagerScript.GetTileType(n_TargetYPos, n_TargetXPos);
            if (tile >= MAP_TIME_WALL || tile == MAP_TILE_FORCECLOSE_EXITDOOR || tile == MAP_TILE_NORMAL_EXITDOOR)
            {
                return;
            }
            b_IsMoving = true;
        }

        // Each cell is one world unit from g_MinionCreatePos, with x along world x and y along
        // world z; cell y=3, x=3 lies 3 units along each axis.
        Vector3 toPos = g_ArrayManagerScript.g_MinionCreatePos.transform.position + new Vector3(n_TargetXPos, 0, n_TargetYPos);
        transform.position = Vector3.MoveTowards(transform.position, toPos, Time.deltaTime * f_MonsterMoveSpeed);
        // MoveTowards returns the target exactly once it is within reach, so this equality is met.
        // At a speed of 1, one cell takes about one second.
        if (transform.position == toPos)
        {
            n_YPos = n_TargetYPos;
            n_XPos = n_TargetXPos;
            b_IsMoving = false;
        }
    }
}
