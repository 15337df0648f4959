/*
 * Tests sign-in, the seven-day target, the target gift, the login gift, gift codes and stamina by
 * clicking through the UI. Most steps read a counter first (coin, an item count, stamina or
 * diamonds), click, and then wait until the counter has moved by an exact amount. Any other change
 * from the same click would break that equality. The three tests share one City fixture and may
 * run in any order. For that reason each sign-in step first checks Signed and clicks only while
 * today is unsigned.
 */
using System;
using Xunit;

namespace Seed.Tests
{
    public class GiftTests : IClassFixture<City>
    {
        /// <summary>
        /// The first sign-in item's Sigeobj being active means day 1 is signed.
        /// </summary>
        static bool Signed()
        {
            return Sign.Instance.items[0].Sigeobj.activeSelf;
        }

        static void OpenSign()
        {
            Play.Do("click MainCityFunc_MenuLogin");
            Assert.True(Play.RunUntil(() => Play.Shown("Sign")));
        }

        // Today's sign-in gives day 1's reward (500 coin); the first seven-day target and the target gift are taken
        // (their items come; day 2's tab lists its own target), and day 1's login gift gives 300 coin and an item.
        [Fact]
        public void SignInTargetsAndLoginGiftsAreTaken()
        {
            OpenSign();
            Assert.Contains("items0/name: Day 1", Play.Do("show Sign"));
            if (!Signed())
            {
                // The coin gain must be exactly 500. For example, 1200 before must become 1700.
                long coin = App.game.localUserData.Coin;
                Play.Do("click SignButton");
                Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 500));
                Assert.True(Signed());
            }

            // The count of item 4002 is taken before the target is claimed, so the wait looks for
            // exactly one more.
            int item4002 = BagMgr.Instance.GetItemNumById(4002);
            Play.Do("click WinTap_SevenTarget");
            Assert.True(Play.RunUntil(() => Play.Shown("SevenTarget")));
            Assert.Contains("targetLabel: Reach level 1", Play.Do("show SevenTarget"));
            Play.Do("click SevenTarget/panelCtr/trans/Target(Clone)/TargetGet");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4002) == item4002 + 1));
            // Assert.Equal compares through Equals, which the Vector3 stub does not override. The
            // three floats must therefore match (1, 1, 1) exactly, not within the tolerance of ==.
            Assert.Equal(Vector3Of(1), SevenTarget.Instance.targetItemList[0].hasGetTra.localScale);
            // Tap1 switches to day 2's tab. Its target text is expected to move on to level 2.
            Play.Do("click Tap1");
            Assert.True(Play.RunUntil(() => Play.Do("show SevenTarget").Contains("targetLabel: Reach level 2")));
            Play.Do("click WinTap_Close");

            int item4001 = BagMgr.Instance.GetItemNumById(4001);
            Play.Do("click MainCityFunc_MenuTask");
            Assert.True(Play.RunUntil(() => Play.Shown("TargetGift")));
            Assert.Contains("txt1: Level 1 gift", Play.Do("show TargetGift"));
            Play.Do("click TargetGift/uiPanelController/trans/Goal(Clone)/GoalCollect");
            Assert.True(Play.RunUntil(() => BagMgr.Instance.GetItemNumById(4001) == item4001 + 1));
            Play.Do("click tg_close");

            // The coin is read again because the sign-in above may already have changed it. The
            // login gift must add exactly 300.
            long before = App.game.localUserData.Coin;
            Play.Do("click Menu_loginReward");
            Assert.True(Play.RunUntil(() => Play.Shown("CumulativeLandGift")));
            Assert.Contains("freeTitle: Day 1 gift", Play.Do("show CumulativeLandGift"));
            Play.Do("click FreeReceive");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == before + 300));
            Play.Do("click clg_close");
        }

        /// <summary>
        /// Builds a uniform vector, here used for a full-size scale.
        /// </summary>
        static UnityEngine.Vector3 Vector3Of(float v)
        {
            return new UnityEngine.Vector3(v, v, v);
        }

        // The gift code gives its coin and item; stamina is bought for diamonds and the daily stamina received; then,
        // with stamina full, the frame itself refuses another purchase with the code's message.
        [Fact]
        public void ACodeIsUsedAndStaminaBoughtAndReceived()
        {
            // The code SEEDGIFT must add exactly 500 coin.
            long coin = App.game.localUserData.Coin;
            Play.Do("click MainCityFunc_ActiveCode");
            Assert.True(Play.RunUntil(() => Play.Shown("ActiveCode")));
            Play.Do("type CodeInput SEEDGIFT");
            Play.Do("click ActiveCode_Fetch");
            Assert.True(Play.RunUntil(() => App.game.localUserData.Coin == coin + 500));
            Play.Do("click ActiveCode_Close");

            int stamina = App.game.localUserData.Stamina;
            long diamonds = App.game.localUserData.Diaminds_Blue;
            // Buying needs stamina below 100, since the last purchase in this test expects a
            // refusal once stamina is full. The label later shows a maximum of 100.
            Assert.True(stamina < 100);
            Play.Do("click MainPlayerInfo_AddStamina");
            Assert.True(Play.RunUntil(() => Play.Shown("StaminaBuy")));
            Assert.Contains("coinLab: 10", Play.Do("show StaminaBuy"));
            Play.Do("click StaminaBuy_Confirm");
            // One purchase adds 50 stamina for 10 diamonds. For example, stamina 0 becomes 50, and
            // diamonds 120 become 110.
            Assert.True(Play.RunUntil(() => App.game.localUserData.Stamina == stamina + 50));
            // Diamonds are checked without a wait, because they are expected to change together
            // with stamina.
            Assert.Equal(diamonds - 10, App.game.localUserData.Diaminds_Blue);

            Play.Do("click Menu_giftStamina");
            Assert.True(Play.RunUntil(() => Play.Shown("ReceiveStamina")));
            Assert.Contains("staminaLab: 50", Play.Do("show ReceiveStamina"));
            Play.Do("click ReceiveStamina_Receive");
            // Receiving the daily stamina adds another 50. Starting from 0, that makes 100, and
            // the player panel reads "EnergyLab: 100/100".
            Assert.True(Play.RunUntil(() => App.game.localUserData.Stamina == stamina + 100));
            Assert.Contains("EnergyLab: " + (stamina + 100) + "/100", Play.Do("show MainPlayerInfo"));

            Play.Do("click MainPlayerInfo_AddStamina");
            Assert.True(Play.RunUntil(() => Play.Shown("StaminaBuy")));
            Play.Do("click StaminaBuy_Confirm");
            // The refusal is read right after the click. The cancel button then closes the buy
            // frame.
            Assert.Contains("Stamina is full", Play.Do("show ObtainTips"));
            Play.Do("click StaminaBuy_Cancel");
        }

        // A wrong code is refused with the error table's text; once signed, the sign button asks nothing more.
        [Fact]
        public void AWrongCodeAndASecondSignInAreRefused()
        {
            Play.Do("click MainCityFunc_ActiveCode");
            Assert.True(Play.RunUntil(() => Play.Shown("ActiveCode")));
            Play.Do("type CodeInput WRONG1");
            Play.Do("click ActiveCode_Fetch");
            // The wrong code's text comes from the error table and is waited for in the ObtainTips
            // frame.
            Assert.True(Play.RunUntil(() => Play.Do("show ObtainTips").Contains("That code does not exist")));
            Play.Do("click ActiveCode_Close");

            OpenSign();
            // Makes sure today is signed whatever ran before, so the click below is a second
            // sign-in.
            if (!Signed())
            {
                Play.Do("click SignButton");
                Assert.True(Play.RunUntil(Signed));
            }
            long coin = App.game.localUserData.Coin;
            Play.Do("click SignButton");
            // There is no condition to wait for, so the game simply runs for a fixed
            // Player.Run(1f). The coin is then expected unchanged and cansign to be 0.
            global::Player.Run(1f);
            Assert.Equal(coin, App.game.localUserData.Coin);
            Assert.Equal(0, MailMgr.Instance.CurSignInfo.cansign);
            Play.Do("click WinTap_Close");
        }
    }
}
