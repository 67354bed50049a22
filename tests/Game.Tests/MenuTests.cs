/*
 * Covers settings, sound, pause and the back key, both from the floor select and during floor 2.
 * It uses Play commands and direct AudioManager calls, and reads settings back through a new
 * session on the same data folder.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SettingsTogglesAreSavedAndApplied()
        {
            Play play = new Play().Saved(0, 1).ToFloorSelect().Run("click MainMoveToSetting", "wait 2");
            Assert.Equal(_ConstData.GAME_STATE_SETTING, Play.State);
            // Buttons 0 and 1 turn music and effects off, as their off icons show. The thanks text
            // then holds the saved nickname Tester.
            play.Run("click SettingBtn 0", "click SettingBtn 1", "click SettingBtn 6", "wait 1");
            Assert.True(Play.Shown("obj_BGM_SETTING_OFF_ICON") && Play.Shown("obj_SOUNDEFFECT_SETTING_OFF_ICON"));
            Assert.Equal("Tester  :)", GameObject.Find("t_Special_Thanks").GetComponent<UnityEngine.UI.Text>().text);

            // Button 7 ends in the network error alert in these offline runs; the alert is closed
            // before back is pressed.
            play.Run("click BtnClick_BackBtn", "click SettingBtn 7", "wait 1");
            Assert.Equal("Network connection error.", GameObject.Find("t_AlertMessage").GetComponent<UnityEngine.UI.Text>().text);
            play.Run("click AlertPopupOFFByUIBtn", "click BtnClick_BackBtn", "wait 2");
            Assert.Equal(_ConstData.GAME_STATE_SELECT_STAGE_START, Play.State);

            // Reopened from the same data, both toggles are still off and the game music source is
            // silent.
            new Play(play.Data).ToFloorSelect();
            Assert.False(GameManager.Instance.B_BGM_On || GameManager.Instance.B_SoundEffect_On);
            AudioManager audio = GameObject.Find("AudioManager").GetComponent<AudioManager>();
            Assert.False(audio.BGM_Game_Play.GetComponent<AudioSource>().isPlaying);
        }

        [Fact]
        public void AnEffectPlaysOnlyWhileEffectsAreOn()
        {
            new Play().Saved(0, 1).ToFloorSelect();
            AudioManager audio = GameObject.Find("AudioManager").GetComponent<AudioManager>();
            audio.Audio_Play_Effect(_ConstData.AUDIO_EFFECT_PLAYER_TURN);
            audio.Audio_Play_Effect(_ConstData.AUDIO_EFFECT_BUTTON);
            // With effects on, two effect requests leave a single entry in AudioSource.Played.
            // With effects off, a third request leaves it at one.
            Assert.Single(AudioSource.Played);
            GameManager.Instance.B_SoundEffect_On = false;
            audio.Audio_Play_Effect(_ConstData.AUDIO_EFFECT_PLAYER_TURN);
            Assert.Single(AudioSource.Played);
        }

        [Fact]
        public void PauseAndHomePauseStopThePlayAndResumeIt()
        {
            Play play = new Play().Saved(10, 2).ToFloorSelect().Run("click SetStateIntroWaitByPlayBtn", "wait 12", "key escape");
            Assert.Equal(_ConstData.GAME_STATE_PAUSE, Play.State);
            Assert.True(Play.Shown("obj_Game_Pause_UI"));
            // Pause button 2 plus an application pause give the home-pause state, with time
            // stopped at scale 0.
            play.Run("click PauseBtn 2", "pause on", "wait 1");
            Assert.Equal((_ConstData.GAME_STATE_HOME_PAUSE, 0f), (Play.State, Time.timeScale));
            // Resuming restores scale 1. The swipe moving the hero from [2,3] to [1,3] shows that
            // input works again.
            play.Run("click PushHomeBtnAndroid false", "swipe down", "wait 1");
            Assert.Equal((_ConstData.GAME_STATE_PLAY, 1f), (Play.State, Time.timeScale));
            Assert.Equal(new[] { 1, 3 }, Play.Cell("HeadMinion"));

            // Pause button 4 restarts the stage with the hero back on [2,3]. Button 3 returns to
            // the floor select with floor 2 kept.
            play.Run("key escape", "click PauseBtn 4", "wait 6");
            Assert.Equal(new[] { 2, 3 }, Play.Cell("HeadMinion"));
            play.Run("key escape", "click PauseBtn 3", "wait 3");
            Assert.Equal((_ConstData.GAME_STATE_SELECT_STAGE_START, 2), (Play.State, GameManager.Instance.N_Selected_Floor));
            Assert.False(Play.Shown("obj_Game_Pause_UI"));
        }

        [Fact]
        public void EscapeOnTheFloorSelectAsksToQuitAndButtonsAnswerAfterBack()
        {
            Play play = new Play().Saved(0, 1).ToFloorSelect().Run("key escape", "wait 1");
            Assert.Equal("Are you sure you want to quit?", GameObject.Find("t_Popup").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(Play.Shown("obj_Game_Popup_UI"));
            play.Run("key escape", "wait 1");
            Assert.False(Play.Shown("obj_Game_Popup_UI"));
            Assert.Equal(_ConstData.GAME_STATE_SELECT_STAGE_START, Play.State);

            play.Run("click BtnClick_BackBtn", "click MainMoveToSetting", "wait 2");
            Assert.Equal(_ConstData.GAME_STATE_SETTING, Play.State);
        }

        [Fact]
        public void WithoutANicknameEscapeSavesAndQuits()
        {
            // Saved is not called, so there is no nickname, and escape ends the session at once.
            Play play = new Play().ToFloorSelect().Run("key escape");
            Assert.True(play.Session.Ended);
            // Three notifications are scheduled: 86400 s is one day, 259200 s is three days and
            // 532800 s is six days and four hours.
            Assert.Equal(new[] { 86400, 259200, 532800 }, GameObject.Find("NotificationAndroid").GetComponent<NotificationAndroid>().n_Scheduled_Seconds.ToArray());
        }
    }
}
