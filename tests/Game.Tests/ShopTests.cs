/*
 * Drives the shop and ad flows through scripted Play sessions and checks keys, alerts, save data
 * and game state. Each test loads saved values, moves to floor select, runs click, wait and swipe
 * commands in order, then reads GameManager, the alert text, PlayerPrefs, Play.State or the Debug
 * log. Some tests first flip static switches or a private Purchaser field.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// Reads the text of the shared alert label; GameObject.Find returns only an active object,
        /// so callers read it while the alert is shown.
        /// </summary>
        static string Alert()
        {
            return GameObject.Find("t_AlertMessage").GetComponent<Text>().text;
        }

        [Fact]
        public void AWatchedVideoGivesAKeyThreeTimesADay()
        {
            Play play = new Play().Saved(2, 1).ToFloorSelect().Run("click IntroBtnClick 1", "wait 2");
            // Each round watches one video and closes the key popup, so three rounds take the
            // count from 2 to 5.
            for (int i = 0; i < 3; i++) play.Run("click PlayVideoAd", "wait 1", "click KeyPopupOFF", "wait 1");
            Assert.Equal((5, 5), (GameManager.Instance.N_keyCount, GameManager.Instance.SaveData.SaveData_Key_Count));

            play.Run("click PlayVideoAd", "wait 1");
            Assert.Equal("已达今日最大免费次数！", Alert());
            Assert.Equal(5, GameManager.Instance.N_keyCount);
        }

        [Fact]
        public void WithoutAVideoNoKeyIsGiven()
        {
            Play play = new Play().Saved(2, 1).ToFloorSelect().Run("click IntroBtnClick 1", "wait 2");
            Advertisement.NoVideo = true;
            play.Run("click PlayVideoAd", "wait 1");
            Assert.Equal("Video is not available.\nPlease try again later.", Alert());
            // PlayerPrefs returns 3 whether VideoTimes is unset or still 3, so a missing video
            // leaves the daily allowance untouched.
            Assert.Equal((2, 3), (GameManager.Instance.N_keyCount, PlayerPrefs.GetInt("VideoTimes", 3)));
        }

        [Fact]
        public void OfflineTheShopShowsTheNetworkErrorAndGivesInputBack()
        {
            Play play = new Play().Saved(2, 1).ToFloorSelect().Run("click PurchaseItem 0", "wait 1");
            Assert.Equal("Network connection error.", Alert());
            // The 12 second wait lets the restore attempt end in its failure alert.
            play.Run("click AlertPopupOFFByUIBtn", "click OnClick_Btn_RestorePurchases", "wait 12");
            Assert.StartsWith("Character(s) restore failed.", Alert());
            play.Run("click AlertPopupOFFByUIBtn", "click MainMoveToSetting", "wait 2");
            Assert.Equal(_ConstData.GAME_STATE_SETTING, Play.State);
            Assert.Equal(2, GameManager.Instance.N_keyCount);
        }

        [Fact]
        public void APaidPurchaseRefusedByTheReceiptServerGrantsNothing()
        {
            Play play = new Play().Saved(2, 1);
            // Clears the private static store controller by reflection before floor select is
            // reached, so the purchase runs with no stored controller.
            typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            play.ToFloorSelect();
            StandInStore.Pays = true;
            GameObject.Find("PurchaserManager").GetComponent<Purchaser>().PurchaseCashItem(0);
            play.Run("wait 1");
            Assert.StartsWith("Failed to purchase item.", Alert());
            Assert.Equal(2, GameManager.Instance.N_keyCount);
        }

        [Fact]
        public void AClickOnARewardThatIsNotAButtonIsRefused()
        {
            Play play = new Play().Saved(2, 1).ToFloorSelect().Run("click PlusPlayerKey 600");
            Assert.Contains("no button PlusPlayerKey", play.Output.ToString());
            Assert.Equal((2, 2), (GameManager.Instance.N_keyCount, GameManager.Instance.SaveData.SaveData_Key_Count));
        }

        [Fact]
        public void AfterFloorThreeAFailShowsAnAdUnlessAdsWereRemoved()
        {
            // Starts a run, waits, then swipes down and left so the player fails and reaches the
            // game over state.
            string[] die = { "click SetStateIntroWaitByPlayBtn", "wait 12", "swipe down", "wait 1", "swipe left", "wait 3" };
            new Play().Saved(0, 4).ToFloorSelect().Run(die);
            Assert.Contains("Advertisement.Show(video)", Debug.Lines);

            Play play = new Play().Saved(0, 4);
            // Ad removal is set after loading but before floor select, so the same failure must
            // end without an ad.
            GameManager.Instance.SaveData.SaveData_Purchased_AD_Remove = true;
            play.ToFloorSelect().Run(die);
            Assert.Equal(_ConstData.GAME_STATE_OVER_START, Play.State);
            Assert.DoesNotContain("Advertisement.Show(video)", Debug.Lines);
        }
    }
}
