/// <summary>
/// States of a MinionController (the hero, a victim or a preview character); the value is also the
/// Animator's "State" integer.
/// </summary>
public enum MinionState
{
    IDLE,
    LOCK,
    WAIT_FOR_HEAD,
    CREATED_RUN,
    TAIL_CREATED,
    TAIL_CREATED_RUN,
    RUN,
    REMOVE,
    DIE_ON,
    FLOORCLEAR,
    GAME_FAIL
}
