/// <summary>
/// States of FSMBase; each value names the coroutine that runs it.
/// </summary>
public enum CharacterState
{
    Idle
}
