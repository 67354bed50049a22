/// <summary>
/// Sound codes under another scheme; none of them is a sound of this game.
/// </summary>
public enum SoundEvent
{
    MainModeRecord = 55201
}
