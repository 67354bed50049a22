using UnityEngine;

//고정 몬스터 행동 스크립트
public class MoveMonsterController : _ConstData
{
    private MinionArrayManager g_MinionManagerScript;
    private MonsterManager g_MonsterManagerScript;
    private MonsterAniController g_animScript;
    private ParticleManager g_ParticleManagerScript;

    private int g_nMoveMonsterState;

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
    }

    public void SetMoveMonsterState(int state)
    {
        g_nMoveMonsterState = state;
    }

    //유니티 기본 코드. 프레임 대기 행동
    void Update () {
        MoveMonsterprocess();
    }

    //몬스터 상태 프로세스
    void MoveMonsterprocess()
    {
        switch (g_nMoveMonsterState)
        {
            case MONSTER_STATE_BLANK:
                break;
            case MONSTER_STATE_IDLE:
                break;
            case MONSTER_STATE_CREATE:
                break;
            case MONSTER_STATE_UP_DOWN_START:
                break;
            case MONSTER_STATE_UP_DOWN_ING:
                break;
            case MONSTER_STATE_ATTACKED_START:
                break;
            case MONSTER_STATE_ATTACKED_ING:
                break;
            case MONSTER_STATE_REMOVE:
                // This runs every frame while in MONSTER_STATE_REMOVE; the collider comes back only
                // when CreateZombie turns it on again on spawn.
                this.GetComponent<CapsuleCollider>().enabled = false;
                break;
            case MONSTER_STATE_ING_REMOVE:
                break;

        }
    }

    //유데이와 몬스터가 충돌했을 경우
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Sword_Normal"))
        {

        }
        else if (other.transform.CompareTag("HeadMinion"))
        {
            // 유데이와 몬스터 충돌시 이 스크립트를 찾아 상태 수정
            other.transform.GetComponent<MinionController>().PlayerGetDamaged();
        }
    }
    
   
}
