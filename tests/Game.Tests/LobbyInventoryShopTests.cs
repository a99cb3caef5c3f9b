using TypeDefine;
using Xunit;

namespace Game.Tests
{
    public class LobbyInventoryShopTests
    {
        [Fact]
        public void Lobby_ShowsLevelGoldAndGemsOfThePlayerData_AndLeavesTheButtonsFree()
        {
            using (var game = GameSession.LoggedIn("Lobbyist"))
            {
                Server.Account account = game.Server.State.FindByNickname("Lobbyist");
                game.Frames(90);

                string screen = game.Screen();
                Assert.Contains("labelLevel: Lv." + account.Data.m_level, screen);
                Assert.Contains("label_gold: " + account.Data.m_gold, screen);
                Assert.Contains("label_gem: " + (account.Data.m_gem + account.Data.m_bonusGem), screen);
                Assert.False(XUIManager.ShowBlockScreen);
            }
        }

        [Fact]
        public void RewardBox_StartedAndOpenedEarlyWithGems_ShowsItsCards()
        {
            using (var game = GameSession.LoggedIn("Opener"))
            {
                Server.Account account = game.Server.State.FindByNickname("Opener");
                BSM_NetClient.Instance.Sender.Send_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(0, 100);
                BSM_NetClient.Instance.Sender.Send_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(REWARD_CODE.SILVER_REWARD);
                Assert.True(game.Run(() => XUILobby.rewardBoxList.Exists(b => b.m_slotIndex == BOX_SLOT.SLOT1) && XEntityManager.Instance.Gem == 100));

                game.Do("XUIBoxSlot.OnClickStart");
                Assert.True(game.Run(() => game.Screen().Contains("txtGem: ")));
                game.Do("XUIBoxSlot.OnClickOpenNow");
                game.Do("XUIMsgPopup.OnClickAccept");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.BoxOpen && UnityEngine.Object.FindObjectOfType<XUIBoxOpen>() != null));
                game.Do("XUIBoxOpen.OnClickSkip");
                game.Frames(10);

                Assert.Contains("txtCardName: ", game.Screen());
                Assert.DoesNotContain(account.RewardBoxes, b => b.m_slotIndex == BOX_SLOT.SLOT1);
                Assert.True(account.Data.m_gem + account.Data.m_bonusGem < 100);
                game.Do("XUIBoxOpen.OnClickClose");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.Lobby && UnityEngine.Object.FindObjectOfType<XUILobby>() != null));
            }
        }

        [Fact]
        public void FreeBox_OfTheFreeSlotOpensAndItsTimeRunsAgain()
        {
            using (var game = GameSession.LoggedIn("FreeBox"))
            {
                Server.Account account = game.Server.State.FindByNickname("FreeBox");
                Assert.Contains(XUILobby.rewardBoxList, b => b.m_slotIndex == BOX_SLOT.FREE_SLOT_1);

                game.Do("XUILobby.OnClickFreeCardPack");
                Assert.True(game.Run(() => XSceneManager.CurrentSceneType == eSceneType.BoxOpen && UnityEngine.Object.FindObjectOfType<XUIBoxOpen>() != null));

                Assert.DoesNotContain(account.RewardBoxes, b => b.m_slotIndex == BOX_SLOT.FREE_SLOT_1);
                Assert.True(account.FreeRewardTime > System.DateTime.Now);
                Assert.Equal(account.Data.m_gold, XEntityManager.Instance.Gold);
                Assert.True(account.Data.m_gold > 0);
            }
        }
    }
}
