/*
 * Plays floor 2 with swipes and waits, and checks moving, walls, rescuing, fighting and the time
 * limit through hero cells, game state and save counters.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Floor 2: the hero starts at [2,3], the weapon is up the middle at [5,3], victims wait at [6,5] and
    /// [3,5], a zombie stands at [1,4] and the exit is at [8,5].</summary>
    public class PlayTests
    {
        static Play OnFloorTwo()
        {
            // With two floors cleared, floor 2 is open and chosen without a swipe. Twelve seconds
            // after play it is in play.
            return new Play().Saved(10, 2).ToFloorSelect().Run("click SetStateIntroWaitByPlayBtn", "wait 12");
        }

        [Fact]
        public void TheHeroRescuesTheVictimsAndTheDoorOpens()
        {
            // The hero takes the weapon, then passes [6,5] and [3,5] to end at [1,5] with both
            // victims in tow. The tile at [8,5] becomes the exit door.
            Play play = OnFloorTwo().Run("swipe up", "wait 2.5", "swipe right", "wait 1", "swipe down", "wait 3");
            Assert.Equal(new[] { 1, 5 }, Play.Cell("HeadMinion"));
            Assert.Equal(2, GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>().GetSnakeTailCount());
            Assert.Equal(_ConstData.MAP_TILE_NORMAL_EXITDOOR, GameObject.Find("ArrayManager").GetComponent<ArrayManager>().GetTileType(8, 5));
            Assert.Equal(2, GameManager.Instance.SaveData.SaveData_Save_Survivor_Count);
            Assert.Equal(_ConstData.GAME_STATE_PLAY, Play.State);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AWallStopsTheHero()
        {
            // Moving down from [2,3], the hero stops at [1,3] because a wall lies below.
            OnFloorTwo().Run("swipe down", "wait 2");
            Assert.Equal(new[] { 1, 3 }, Play.Cell("HeadMinion"));
            Assert.Equal(_ConstData.GAME_STATE_PLAY, Play.State);
        }

        [Fact]
        public void AZombieKillsAnUnarmedHeroAndAnArmedHeroKnocksItDown()
        {
            // Unarmed, moving right from [1,3] into the zombie at [1,4] kills the hero.
            OnFloorTwo().Run("swipe down", "wait 1", "swipe right", "wait 2");
            Assert.Equal(_ConstData.GAME_STATE_OVER_START, Play.State);
            Assert.Equal(MinionState.DIE_ON, GameObject.FindWithTag("HeadMinion").GetComponent<MinionController>().GetMinionState());

            // With the weapon fetched first, the same move knocks the zombie down and the hero
            // goes on to [1,5].
            OnFloorTwo().Run("swipe up", "wait 2.5", "swipe down", "wait 2.5", "swipe right", "wait 2");
            Assert.Equal(_ConstData.GAME_STATE_PLAY, Play.State);
            Assert.Equal(new[] { 1, 5 }, Play.Cell("HeadMinion"));
            Assert.Equal(1, GameManager.Instance.SaveData.SaveData_Kill_Zombie_Count);
        }

        [Fact]
        public void TheStandingZombieWalksAndRunningOutOfTimeKillsTheHero()
        {
            Play play = OnFloorTwo().Run("wait 20");
            MonsterManager walker = null;
            // walker ends as the last monster whose name starts with either standing-zombie
            // prefix. If none matches, the next assert throws on null.
            foreach (MonsterManager m in Object.FindObjectsOfType<MonsterManager>())
            {
                if (m.name.StartsWith("Zombie_" + _ConstData.MONSTER_TYPE_STAND_ZOMBIE_01) || m.name.StartsWith("Zombie_" + _ConstData.MONSTER_TYPE_STAND_ZOMBIE_02)) walker = m;
            }
            Assert.NotEqual(5, walker.GetYPos());
            Assert.Equal(_ConstData.GAME_STATE_PLAY, Play.State);

            // Twenty-six more seconds, 46 in all, run the time out and end the game.
            play.Run("wait 26");
            Assert.Equal(_ConstData.GAME_STATE_OVER_START, Play.State);
        }
    }
}
