/*
 * Checks the floor select. Choosing floor 2 builds its map, victims, monsters and a running time
 * bar. A locked floor opens only when the keys suffice.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FloorTests
    {
        [Fact]
        public void PlayBuildsTheChosenFloorAndStartsItsTimer()
        {
            Play play = new Play().Saved(10, 1).ToFloorSelect().Run("swipe down");
            Assert.Equal(2, GameManager.Instance.N_Selected_Floor);

            play.Run("click SetStateIntroWaitByPlayBtn", "wait 12");
            Assert.Equal(_ConstData.GAME_STATE_PLAY, Play.State);
            Assert.Equal(new[] { 2, 3 }, Play.Cell("HeadMinion"));
            Assert.Equal(2, GameManager.Instance.N_VictimCount);
            Assert.Equal(3, Object.FindObjectsOfType<MonsterManager>().Length);
            // The time bar's fill is read now and again two seconds later; the drop shows the
            // timer runs.
            float bar = GameObject.Find("Img_TimeBar").GetComponent<Image>().fillAmount;
            play.Run("wait 2");
            Assert.True(GameObject.Find("Img_TimeBar").GetComponent<Image>().fillAmount < bar);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ALockedFloorIsPaidWithKeysOnlyWhenThereAreEnough()
        {
            // Two keys cannot pay for floor 2, so the select stays and no key is taken.
            Play play = new Play().Saved(2, 1).ToFloorSelect().Run("swipe down", "click SetStateIntroWaitByPlayBtn", "wait 1");
            Assert.Equal(_ConstData.GAME_STATE_SELECT_STAGE_START, Play.State);
            Assert.Equal((1, 2), (GameManager.Instance.N_UnLockedFloorNum, GameManager.Instance.N_keyCount));

            GameManager.Instance.N_keyCount = 5;
            play.Run("click SetStateIntroWaitByPlayBtn", "wait 1");
            // Worked numbers: with 5 keys the unlock leaves 2, so floor 2 costs 3. Only N_keyCount
            // was raised, yet the saved count follows it.
            Assert.Equal((2, 2), (GameManager.Instance.SaveData.SaveData_Unlocked_Floor, GameManager.Instance.SaveData.SaveData_Key_Count));
        }
    }
}
