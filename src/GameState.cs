/// <summary>
/// Game states under other names, joined to this game's GAME_STATE_* codes.
/// </summary>
public enum GameState
{
    Intro = _ConstData.GAME_STATE_SELECT_STAGE_START,
    FloorSelectMoveToGame = _ConstData.GAME_STATE_INTRO_START
}
