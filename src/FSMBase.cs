using UnityEngine;
using System.Collections;

/// <summary>
/// Base animation FSM: each CharacterState value must have a coroutine method with exactly the same
/// name, or StartCoroutine(string) finds nothing to run.
/// </summary>
public class FSMBase : MonoBehaviour
{
    public CharacterState state;

    public Animator _a;
    public bool     _isNewState;

    virtual protected void Awake()
    {
        // Requires an Animator on the same object; SetState throws without one.
        _a = GetComponent<Animator>();
    }

    /// <summary>
    /// Runs on every enable, so each time a pooled object is reused it restarts at Idle with a new
    /// loop.
    /// </summary>
    virtual protected void OnEnable()
    {
        // 사람의 초기 상태 FSM에서 처음 돌리는 state은 Idle로 잡는다.
        SetState(CharacterState.Idle);
        // FSM 매인 루틴을 시작한다.
        StartCoroutine(FSMMain());
    }

    /// <summary>
    /// 코루틴으로 실행되는 state를 설정한다.
    /// </summary>
    protected IEnumerator FSMMain()
    {
        while(true)
        {
            // The flag is cleared before each state coroutine runs; a SetState call during that
            // state sets it again, which lets the state detect the change.
            _isNewState = false;
            // 코루틴으로 실행될 함수 내에서 다음 프레임으로 넘어가는 처리가 있다면 무한루프에 빠지게 된다.
            // 이 문제를 막기 위해 실행될 함수와 같은 이름의 스트링값으로 코루틴을 구동한다.
            yield return StartCoroutine(state.ToString());
        }
    } 

    /// <summary>
    /// Writes the enum value into the Animator's "state" integer, so the Animator transitions must
    /// use the same numbers.
    /// </summary>
    protected void SetState(CharacterState newState)
    {
        state = newState;
        _a.SetInteger("state", ((int)newState));
        _isNewState = true;
    }

    /// <summary>
    /// The default Idle waits one frame, so the main loop does not spin within a single frame.
    /// </summary>
    protected virtual IEnumerator Idle()
    {
        yield return null;
    }
}
