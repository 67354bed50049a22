using UnityEngine;

/// <summary>
/// Holds the game state code (GAME_STATE_*) that every script of the game scene reads each frame.
/// The scene starts on the floor select.
/// </summary>
public class GameStateManager : _ConstData
{
    private int n_GameState = GAME_STATE_SELECT_STAGE_START;

    public int GetGameState()
    {
        return n_GameState;
    }

    public void SetGameState(int state)
    {
        n_GameState = state;
    }

    /// <summary>
    /// Ends the run and goes back to the floor select.
    /// </summary>
    public void BackHome()
    {
        SetGameState(GAME_STATE_SELECT_STAGE_START);
    }

    /// <summary>
    /// Ends the run so the floor starts again.
    /// </summary>
    public void Restart()
    {
        SetGameState(GAME_STATE_RESTART);
    }
}
