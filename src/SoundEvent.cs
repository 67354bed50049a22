/// <summary>
/// Sound codes with no clip in this game.
/// </summary>
public enum SoundEvent
{
    MainModeRecord = 55201
}
