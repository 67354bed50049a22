/*
 * Walks a first run from the title through the nickname prompt, then restarts from the saved data
 * to check that the nickname and uuid persist.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class TitleTests
    {
        [Fact]
        public void FirstRunAsksForANicknameAndSavesIt()
        {
            // Escape and a three second wait bring up the tap-to-start screen with zero keys.
            Play play = new Play().Run("key escape", "wait 3");
            Assert.Empty(Engine.Exceptions);
            Assert.True(Play.Shown("obj_TabToStart"));
            Assert.Equal("0", GameObject.Find("t_PlayerKey").GetComponent<Text>().text);

            // Submitting the empty field keeps the prompt open and saves no nickname.
            play.Run("tap", "wait 1", "click SubmitInputField");
            Assert.True(Play.Shown("obj_iField_Nickname"));
            Assert.False(GameManager.Instance.SaveData.SaveData_HasNickName);

            play.Run("type Tester", "click SubmitInputField", "wait 2");
            Assert.False(Play.Shown("obj_iField_Nickname"));
            Assert.True(Play.Shown("obj_Btn_Play"));
            Assert.Equal(_ConstData.GAME_STATE_SELECT_STAGE_START, GameObject.Find("GameStateManager").GetComponent<GameStateManager>().GetGameState());

            // A new Play over the same Data stands for a later launch, where the prompt must not
            // return.
            new Play(play.Data).Run("key escape", "wait 3", "tap", "wait 2");
            Assert.Equal("Tester", GameManager.Instance.SaveData.SaveData_NickName);
            Assert.False(string.IsNullOrEmpty(GameManager.Instance.SaveData.SaveData_uuid));
            Assert.False(Play.Shown("obj_iField_Nickname"));
            Assert.True(Play.Shown("obj_Btn_Play"));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
