/*
 * Plays floor 2 end to end with Play commands and checks what a clear or a fail leads to: the keys
 * paid, the best time kept, the floor selected next, and the replay and home buttons of the fail
 * screen.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Floor 2 has two stages on the same map: up the middle (weapon), right, down past both victims,
    /// then up into the opened exit.</summary>
    public class ClearTests
    {
        /// <summary>
        /// One stage of floor 2: take the weapon, collect both victims and walk out. A floor clear
        /// needs this twice, once per stage.
        /// </summary>
        static readonly string[] Route = { "swipe up", "wait 2.5", "swipe right", "wait 1", "swipe down", "wait 3", "swipe up", "wait 6" };

        /// <summary>
        /// select holds the swipes that pick the floor. Twelve seconds after play is pressed, the
        /// floor is in play.
        /// </summary>
        static Play PlayFloor(int cleared, params string[] select)
        {
            Play play = new Play().Saved(10, cleared).ToFloorSelect().Run(select);
            return play.Run("click SetStateIntroWaitByPlayBtn", "wait 12");
        }

        [Fact]
        public void ClearingAFloorPaysKeysForTheTimeLeftAndKeepsTheBestTime()
        {
            // After the first stage, play goes on with one stage counted and the hero back on the
            // start cell [2,3].
            Play play = PlayFloor(1, "swipe down").Run(Route);
            Assert.Equal((_ConstData.GAME_STATE_PLAY, 1), (Play.State, GameManager.Instance.N_Floor_Stage_Count));
            Assert.Equal(new[] { 2, 3 }, Play.Cell("HeadMinion"));

            play.Run(Route).Run("wait 4");
            Assert.True(Play.Shown("obj_Floor_Clear_Rank"));
            Assert.Equal(2, GameManager.Instance.SaveData.SaveData_Clear_Floor);
            StageSaveData stage = GameManager.Instance.SaveData.GetStageSaveData(1);
            int keys = GameManager.Instance.N_keyCount;
            // Worked numbers: 10 keys less the 3 that unlocked floor 2 (FloorTests sees 5 become
            // 2) leave 7, plus the keys this stage record holds for the clear.
            Assert.Equal(7 + stage.KeyCount, keys);
            Assert.Equal(keys, GameManager.Instance.SaveData.SaveData_Key_Count);
            float best = stage.BestTime;
            // The new best time is below 5000, the value a fresh stage record starts with.
            Assert.True(best < 5000f);

            // Replaying from the clear screen pays no further keys and leaves the best time
            // unchanged.
            play.Run("click StageClearBtn 1", "wait 6", "wait 3").Run(Route).Run(Route).Run("wait 4");
            Assert.True(Play.Shown("obj_Floor_Clear_Rank"));
            Assert.Equal(keys, GameManager.Instance.N_keyCount);
            Assert.Equal(best, GameManager.Instance.SaveData.GetStageSaveData(1).BestTime);
            // Mapping to strings makes a failure print each exception's text.
            Assert.Empty(System.Linq.Enumerable.Select(Engine.Exceptions, e => e.ToString()));
        }

        [Fact]
        public void NextAfterReplayingAnOlderFloorKeepsTheUnlockedFloor()
        {
            // Floor 2 is replayed with floor 3 unlocked. After the clear, pressing button 0 twice
            // leaves floor 3 selected and still unlocked.
            PlayFloor(3, "swipe up").Run(Route).Run(Route).Run("wait 4", "click StageClearBtn 0", "click StageClearBtn 0", "wait 14");
            Assert.Equal((3, 3, 3), (GameManager.Instance.N_Selected_Floor, GameManager.Instance.N_UnLockedFloorNum, GameManager.Instance.SaveData.SaveData_Unlocked_Floor));
            Assert.Equal(_ConstData.GAME_STATE_PLAY, Play.State);
        }

        [Fact]
        public void AfterAFailReplayRestartsTheFloorAndHomeReturnsToTheFloorSelect()
        {
            Play play = PlayFloor(2).Run("swipe down", "wait 1", "swipe right", "wait 3");
            Assert.True(Play.Shown("obj_Stage_Fail"));

            play.Run("click StageFailBtn 0", "wait 6");
            Assert.Equal(_ConstData.GAME_STATE_PLAY, Play.State);
            Assert.Equal(new[] { 2, 3 }, Play.Cell("HeadMinion"));
            Assert.False(Play.Shown("obj_Stage_Fail"));

            play.Run("swipe down", "wait 1", "swipe right", "wait 3", "click StageFailBtn 1", "wait 4");
            Assert.Equal((_ConstData.GAME_STATE_SELECT_STAGE_START, 2), (Play.State, GameManager.Instance.N_Selected_Floor));
            Assert.True(Play.Shown("obj_Btn_Play"));
        }
    }
}
