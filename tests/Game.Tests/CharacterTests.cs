/*
 * Drives whole sessions through Play with click, swipe and wait commands, then checks the
 * character gacha, the character select and the season character grant against GameManager and its
 * SaveData. Each test starts from Saved. Some tests reopen the same data folder with a new Play to
 * read back what was written.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CharacterTests
    {
        static bool Unlocked(int type)
        {
            // Assumes the type is listed in CharacterDatas: Find gives null for any other, and
            // reading Unlock then throws.
            return GameManager.Instance.SaveData.CharacterDatas.Find(c => c.CharacterNum == type).Unlock == 1;
        }

        [Fact]
        public void TheGachaTakesSevenKeysAndUnlocksACharacterOnlyWhenPaid()
        {
            Play play = new Play().Saved(10, 1).ToFloorSelect().Run("click MainActiveCharacterGacha", "wait 2", "click GachaPlayBtn", "wait 8");
            Assert.Equal(_ConstData.GAME_STATE_CHARACTER_GACHA_END, Play.State);
            // Worked numbers: 10 saved keys less the 7 the gacha takes leave 3, both in
            // GameManager and in the save.
            Assert.Equal((3, 3), (GameManager.Instance.N_keyCount, GameManager.Instance.SaveData.SaveData_Key_Count));
            // Two characters are owned: 50101, which a new save already holds (as RulesTests
            // shows), and the one just drawn.
            Assert.Equal(2, GameManager.Instance.SaveData.CharacterDatas.FindAll(c => c.Unlock == 1).Count);
            Assert.Equal(1, GameManager.Instance.SaveData.SaveData_Had_Character_Count);
            Assert.Equal("NEW", GameObject.Find("t_New_Character").GetComponent<UnityEngine.UI.Text>().text);

            // A second try with only 3 keys: the gacha stays at its start state, no key is taken
            // and the play count stays 1.
            play.Run("click SetStateIntroWaitByPlayBtn", "wait 3", "click MainActiveCharacterGacha", "wait 2", "click GachaPlayBtn", "wait 8");
            Assert.Equal(_ConstData.GAME_STATE_CHARACTER_GACHA_START, Play.State);
            Assert.Equal(3, GameManager.Instance.SaveData.SaveData_Key_Count);
            Assert.Equal(1, GameManager.Instance.SaveData.SaveData_Play_Gacha_Count);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheCharacterInFrontOfTheSelecterBecomesThePlayerOnlyWhenOwned()
        {
            Play play = new Play().Saved(0, 1);
            // RED is unlocked in the save and GameManager re-checks unlocks before the select
            // screen opens, so one character within swiping reach is owned.
            GameManager.Instance.SaveData.CheckCharacterUnlock(_ConstData.MINION_TYPE_RED);
            GameManager.Instance.CharacterUnlockCheck();
            play.ToFloorSelect().Run("click BtnClick_CharacterSelect", "wait 1", "swipe left", "wait 1", "click SetStateIntroWaitByPlayBtn", "wait 1");
            Assert.Equal(_ConstData.MINION_TYPE_SECURITY, GameManager.Instance.N_PlayerCharacter);

            // Two swipes left reach the owned RED, so play goes through to the floor select with
            // its play button shown.
            play.Run("click BtnClick_CharacterSelect", "wait 1", "swipe left", "wait 1", "swipe left", "wait 1", "click SetStateIntroWaitByPlayBtn", "wait 2");
            Assert.Equal(_ConstData.GAME_STATE_SELECT_STAGE_START, Play.State);
            Assert.True(Play.Shown("obj_Btn_Play"));

            new Play(play.Data).ToFloorSelect();
            Assert.Equal(_ConstData.MINION_TYPE_RED, GameManager.Instance.N_PlayerCharacter);
            Assert.True(Unlocked(_ConstData.MINION_TYPE_RED));
        }

        [Fact]
        public void TheSeasonCharacterIsGrantedAndCountedOnce()
        {
            new Play().Saved(0, 1).ToFloorSelect();
            CapsuleManager capsule = GameObject.Find("CapsuleManager").GetComponent<CapsuleManager>();
            GameManager.Instance.N_server_info_season_character = 1;
            // Called twice for season 1, yet the count rises only to 1, so the second call grants
            // nothing more.
            capsule.SeasonCharacterGetFirst();
            capsule.SeasonCharacterGetFirst();
            Assert.True(Unlocked(_ConstData.MINION_TYPE_CHICKENMAN));
            Assert.Equal(1, GameManager.Instance.SaveData.SaveData_Had_Character_Count);

            // GOLDSKLLY is owned before season 2 is granted, and the count staying at 1 shows that
            // grant adds no new character.
            GameManager.Instance.SaveData.CheckCharacterUnlock(_ConstData.MINION_TYPE_GOLDSKLLY);
            GameManager.Instance.N_server_info_season_character = 2;
            capsule.SeasonCharacterGetFirst();
            Assert.Equal(1, GameManager.Instance.SaveData.SaveData_Had_Character_Count);
        }
    }
}
