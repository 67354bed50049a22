/*
 * Skips the intro with escape and checks that the game scene loads with its GameManager. A save
 * written there is then read back by a new session on the same folder.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class IntroTests
    {
        [Fact]
        public void SkippingTheIntroLoadsTheGameSceneAndKeepsTheSave()
        {
            Play play = new Play().Run("wait 1");
            Assert.Contains("shown: obj_Intro_Animation", play.Output.ToString());
            Assert.Equal(0, Engine.LoadedScene);

            play.Run("key escape", "wait 1");
            Assert.Equal(1, Engine.LoadedScene);
            Assert.True(GameObject.Find("GameManager").GetComponent<GameManager>() == GameManager.Instance);
            Assert.Empty(Engine.Exceptions);

            // The new Play on the same folder must load the 7 keys, one unlocked floor and the
            // starting character 50101.
            GameManager.Instance.SaveData.SaveData_Key_Count = 7;
            GameManager.Instance.Save();
            new Play(play.Data);
            Assert.Equal(7, GameManager.Instance.N_keyCount);
            Assert.Equal(1, GameManager.Instance.N_UnLockedFloorNum);
            Assert.True(GameManager.Instance.SaveData.CharacterUnlockLoadData(50101));
        }
    }
}
