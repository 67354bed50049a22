/*
 * Switches the audio mixer to either the player-dying or the time-countdown snapshot within 0.01
 * seconds.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundEffectManager : MonoBehaviour
{
    public AudioMixerSnapshot snap_playerDying;
    public AudioMixerSnapshot snap_timeCountDown;

    public void SFX_PlayerDying()
    {
        snap_playerDying.TransitionTo(0.01f);
    }

    public void SFX_TimeCountDown()
    {
        snap_timeCountDown.TransitionTo(0.01f);
    }
}
