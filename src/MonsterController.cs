/*
 * Runs one moving monster's behaviour as a chain of coroutines, each started by name from the
 * MonsterActions value that StartAction reads. StartActionRoutine begins with StandUp, which leads
 * to Wait and then to a loop of TurnDirection and GoFoward. A sword trigger switches to Attacked,
 * which then returns to moving. Each step sets an animation through MonsterAniController and, when
 * moving or sitting, the state on the parent MonsterManager. All steps share monsterAction, so it
 * must name the running coroutine whenever StopActionRoutine is called.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

//움직이는 몬스터 행동 담당 스크립트
public class MonsterController : _ConstData
{

    /// <summary>
    /// Found by scene object name in Awake; each stays null when its object is absent.
    /// </summary>
    private MinionArrayManager g_MinionManagerScript;
    private MonsterManager g_MonsterManagerScript;
    private MonsterArrayManager g_MonsterArrayManagerScript;
    private MonsterAniController g_animScript;
    private ParticleManager g_ParticleManagerScript;
    private GameStateManager g_GameStateManagerScript;

    //이동 방향
    private int n_MoveDirection;

    //방향 전환 시뮬레이션 속도
    private float g_fRotationSpeed = 100.0f;

    //MonsterStateMachine
    private MonsterActions monsterAction;
    
    // 몬스터가 다음에 바라보아야 할 방향
    private GameObject v_Forward;
    private GameObject v_Back;
    private GameObject v_Right;
    private GameObject v_Left;
    /// <summary>
    /// Target chosen by TurnDirection; the monster turns toward this object's rotation.
    /// </summary>
    private GameObject toDirObj;


	// Use this for initialization
	void Awake () {
        if (GameObject.Find("MinionArrayManager") != null)
        {
            g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();
        }

        if (GameObject.Find("ParticleManager") != null)
        {
            g_ParticleManagerScript = GameObject.Find("ParticleManager").GetComponent<ParticleManager>();
        }

        if (GameObject.Find("MonsterArrayManager") != null)
        {
            g_MonsterArrayManagerScript = GameObject.Find("MonsterArrayManager").GetComponent<MonsterArrayManager>();
        }
        if (GameObject.Find("GameStateManager") != null)
        {
            g_GameStateManagerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();
        }

        // GetComponentInParent checks this object first, then its parents.
        g_MonsterManagerScript = gameObject.GetComponentInParent<MonsterManager>();

        // Four scene objects shared by every monster; only their rotations are used, as target
        // headings.
        v_Forward = GameObject.Find("Direction_Forward");
        v_Back = GameObject.Find("Direction_Back");
        v_Right = GameObject.Find("Direction_Right");
        v_Left = GameObject.Find("Direction_Left");

        g_animScript = GetComponent<MonsterAniController>();
    }

    /// <summary>
    /// Does nothing when no MonsterAniController sits on this object.
    /// </summary>
    public void SetMonsterMotion(int motionState)
    {
        if (g_animScript != null)
        {
            g_animScript.SetAniState(motionState);
        }
    }

    /// <summary>
    /// Entry point for the chain; each enum value used must match its coroutine method name
    /// exactly.
    /// </summary>
    public void StartActionRoutine()
    {
        monsterAction = MonsterActions.StandUp;
        StartCoroutine(StartAction());
    }

    //몬스터 행동 On
    IEnumerator StartAction()
    {
        // StartCoroutine with a string finds only methods on this component with that exact name,
        // and StopCoroutine with the same string stops it.
        yield return StartCoroutine(monsterAction.ToString());
    }

    //몬스터 행동 OFF
    void StopActionRoutine()
    {
        // Stops the coroutine named by the current monsterAction, so it must run before
        // monsterAction is changed.
        StopCoroutine(monsterAction.ToString());
    }
   
    //몬스터 초기 행동 (3초 대기 후 방향을 바꾸기 시작)
    IEnumerator Wait()
    {
        SetMonsterMotion(MONSTER_ANI_STATE_STANDUP);
        yield return new WaitForSeconds(3.0f);
        monsterAction = MonsterActions.TurnDirection;
        StartCoroutine(StartAction());
        yield return null;
    }



    // 몬스터 일어서는 애님
    IEnumerator StandUp()
    {
        SetMonsterMotion(MONSTER_ANI_STATE_ENCOUNT);
        yield return new WaitForSeconds(0.5f);
        // Once up, the monster waits before it starts to turn.
        StopActionRoutine();
        monsterAction = MonsterActions.Wait;
        StartCoroutine(StartAction());
        yield return null;
    }

    //몬스터 방향 전환
    IEnumerator TurnDirection()
    {
        // The integer overload excludes its maximum, so the +1 lets LEFT be drawn; the direction
        // is picked once, before the loop.
        int n_Dir = UnityEngine.Random.Range(DF.MOVE_DIRECTION_FORWARD, DF.MOVE_DIRECTION_LEFT+1);

        while (true)
        {            
            switch(n_Dir)
            {
                case DF.MOVE_DIRECTION_FORWARD:
                    toDirObj = v_Forward;
                    n_MoveDirection = DF.MOVE_DIRECTION_FORWARD;
                    break;
                case DF.MOVE_DIRECTION_RIGHT:
                    toDirObj = v_Right;
                    n_MoveDirection = DF.MOVE_DIRECTION_RIGHT;
                    break;
                case DF.MOVE_DIRECTION_BACK:
                    toDirObj = v_Back;
                    n_MoveDirection = DF.MOVE_DIRECTION_BACK;
                    break;
                case DF.MOVE_DIRECTION_LEFT:
                    toDirObj = v_Left;
                    n_MoveDirection = DF.MOVE_DIRECTION_LEFT;
                    break;
            }

            // 몬스터 시선 방향 (선형 보간)
            if (transform.rotation.eulerAngles.y < toDirObj.transform.rotation.eulerAngles.y)
            {
                // Plays the clockwise animation when the current yaw is below the target yaw, for
                // example 10 against 90, and the counterclockwise one otherwise.
                SetMonsterMotion(MONSTER_ANI_STATE_CW);
            }
            else
            {
                SetMonsterMotion(MONSTER_ANI_STATE_CCW);
            }

            // Turns at most 100 degrees per second: at 60 frames per second that is about 1.7
            // degrees a frame, so a 90 degree turn takes about 54 frames.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, toDirObj.transform.rotation, g_fRotationSpeed * Time.deltaTime);

            yield return null;

            //몬스터의 시선과 시선방향(빈 오브젝트)의 시선이 합쳐진 순간 상태 종료
            if ((transform.rotation.eulerAngles == toDirObj.transform.rotation.eulerAngles) 
                || (monsterAction != MonsterActions.TurnDirection))
            {
                // Unity compares Vector3 values with a small tolerance. The loop also ends when
                // another action has replaced TurnDirection, and either way it moves on to
                // GoFoward.
                StopActionRoutine();
                monsterAction = MonsterActions.GoFoward;
                StartCoroutine(StartAction());
                break;
            }
        }
    }

    //몬스터 들어진 방향으로 이동
    IEnumerator GoFoward()
    {
        // The integer overload never returns its maximum, so this is always 2 and the wait below
        // is 2 × 2.0 = 4 seconds.
        int n_MoveTurn = UnityEngine.Random.Range(2, 3); // 2~  2 턴 사이의 턴 만큼 이동 값

        // Passes on the direction TurnDirection stored, before the MOVE state is set.
        g_MonsterManagerScript.SetMonsterMoveDirection(n_MoveDirection);
        g_MonsterManagerScript.SetMonsterState(MONSTER_STATE_MOVE);
        yield return new WaitForSeconds(n_MoveTurn * 2.0f);

        SetMonsterMotion(MONSTER_ANI_STATE_MOVE);
        monsterAction = MonsterActions.TurnDirection;
        StartCoroutine(StartAction());
    }

    //몬스터 피격 행동
    IEnumerator Attacked()
    {
        // Sits for half a second, then resumes moving in the direction last stored in
        // n_MoveDirection.
        SetMonsterMotion(MONSTER_ANI_STATE_SIT);
        g_MonsterManagerScript.SetMonsterState(MONSTER_STATE_SIT);
        yield return new WaitForSeconds(0.5f);
        SetMonsterMotion(MONSTER_ANI_STATE_MOVE);
        StopActionRoutine();
        monsterAction = MonsterActions.GoFoward;
        StartCoroutine(StartAction());
        g_MonsterManagerScript.SetMonsterState(MONSTER_STATE_MOVE);
        yield return null;
    }

    void OnTriggerEnter(Collider other)
    {
        //제곱 공격
        if (other.transform.CompareTag("Sword_Normal"))
        {
            StopActionRoutine();
            monsterAction = MonsterActions.Attacked;
            StartCoroutine(StartAction());
            // A count of 1 or less means this hit lands on the last counted monster, so the game
            // state moves to wave clear.
            if (g_MonsterArrayManagerScript.GetCurMonsterCount() <= 1) 
            {
                g_GameStateManagerScript.SetGameState(GAME_STATE_WAVE_CLEAR);
            }
        }
    }

    //몬스터 상태 리스트
    private enum MonsterActions { Wait, StandUp, SitDown, GoFoward, TurnDirection, Attacked };

}
