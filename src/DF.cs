/// <summary>
/// Move directions as switch labels; the same codes as _ConstData's MOVE_DIRECTION_*, which must
/// stay contiguous from FORWARD to LEFT.
/// </summary>
public static class DF
{
    public const int MOVE_DIRECTION_FORWARD = _ConstData.MOVE_DIRECTION_FORWARD;
    public const int MOVE_DIRECTION_RIGHT = _ConstData.MOVE_DIRECTION_RIGHT;
    public const int MOVE_DIRECTION_BACK = _ConstData.MOVE_DIRECTION_BACK;
    public const int MOVE_DIRECTION_LEFT = _ConstData.MOVE_DIRECTION_LEFT;
}
