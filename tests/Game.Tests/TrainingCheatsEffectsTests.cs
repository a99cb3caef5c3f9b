/*
 * Client behaviour checks driven through GameSession, in training mode or after a guest login. In
 * training the offline sender answers in place of a server: shots damage a dummy that stays alive,
 * weapons reload, a thrown slow grenade buffs the dummy for a while, and a healing gear restores
 * the caster's HP. Development cheats go through the client's sender and are checked both in
 * client state and in the test server's account. Standalone effect components are run under the
 * frame loop. State is read from Screen() labels, entity managers and Run conditions.
 */
using System.Linq;
using TypeDefine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TrainingCheatsEffectsTests
    {
        [Fact]
        public void TrainingMode_OnTheClientAlone_AShotDamagesTheDummyWhoStaysAlive()
        {
            using (var game = new GameSession())
            {
                game.ToTraining();
                // Training runs with no server connection; the sender is BSM_Net_Sender_OffLine.
                Assert.IsType<BSM_Net_Sender_OffLine>(BSM_NetClient.Instance.Sender);
                XRootEntity me = XEntityController.Entity;
                // Single requires exactly one entity besides the player, which is the dummy.
                XRootEntity dummy = XEntityManager.Instance._entityList.Single(e => e != me);
                Assert.Contains("label_DummyLevel: 1", game.Screen());

                // The dummy stands to the right: three drags across the right half of the screen turn
                // the view 90 degrees (0.06 a pixel at the default sensitivity), and the rifle fires
                // at the dummy in the crosshair.
                Assert.True(game.Run(() => Object.FindObjectOfType<XInputNormal>().enabled));
                game.Turn(1250, 1250, 800);
                // The turn has to put the dummy under the crosshair (FindTarget) before any damage
                // is expected.
                Assert.True(game.Run(() => XUIIngameController.FindTarget == dummy.gameObject));
                // Damage is read from the player's record, indexed by the entity's index.
                Assert.True(game.Run(() => XEntityManager.Instance.recordList[me.index].Damage > 0));
                // It fires its magazine empty and reloads it by itself.
                Assert.True(game.Run(() => game.Screen().Contains("txtBullet: 0")));
                Assert.True(game.Run(() => game.Screen().Contains("txtBullet: 30")));
                Assert.False(dummy.IsDead);
                // After a full magazine the dummy is still alive with at least 1 HP.
                Assert.True(dummy.status.HP >= 1);

                // The development lists name their picks in their labels; a gear pick changes that
                // slot's gear.
                game.Do("XUIIngameController.debugPopupList=AWP");
                game.Do("XUIIngameController.debugCharaPopupList=IRENE");
                game.Do("XUIIngameController.debugGearPopupList01=SLOW_GRENADE");
                Assert.Contains("debugSelectedItem: AWP", game.Screen());
                Assert.Contains("debugCharaSelectedItem: IRENE", game.Screen());
                Assert.Contains("debugGearSelectedItem01: SLOW_GRENADE", game.Screen());
                // List 01 changes the first gear slot, index 0 of gearTables.
                Assert.True(me.gearTables[0].CODE == ITEM_CODE.SLOW_GRENADE);
            }
        }

        [Fact]
        public void TrainingMode_TheShotgunReloadsShellByShellAfterAReloadPress()
        {
            using (var game = new GameSession())
            {
                game.ToTraining();
                XRootEntity me = XEntityController.Entity;
                // The pick only chooses the weapon. OnClickSwitchWeapon equips it, which is
                // confirmed by an XPumpActionShooter on the first weapon.
                game.Do("XUIIngameController.debugPopupList=DOUBLE_BARREL");
                game.Do("XUIIngameController.OnClickSwitchWeapon");
                Assert.True(game.Run(() => me.property._1st_Weapon != null && me.property._1st_Weapon.GetComponent<XPumpActionShooter>() != null));

                // A few shells at the dummy to the right, then the view turns away from it.
                int Bullets() => int.Parse(game.Screen().Split('\n').Single(l => l.StartsWith("txtBullet: ")).Substring(11));
                Assert.True(game.Run(() => Object.FindObjectOfType<XInputNormal>().enabled));
                game.Turn(1250, 1250, 800);
                // Bullets parses the count after the 11-character "txtBullet: " prefix. Under 27
                // from a full 30 means at least four shells have been fired.
                Assert.True(game.Run(() => Bullets() < 27));
                // Turning away takes the dummy out of the crosshair, and 30 frames pass before
                // left is read.
                game.Turn(0, 0, 400);
                game.Frames(30);
                int left = Bullets();
                game.Do("XUIIngameController.OnClickReload");
                // One reload press adds one shell first (left + 1) and then keeps adding until the
                // magazine is full at 30, after which the upper-body state returns to NULL.
                Assert.True(game.Run(() => Bullets() == left + 1));
                Assert.True(game.Run(() => Bullets() == 30));
                Assert.Equal(eANIMATION_UPPER.NULL, me.property.eUpperState);
            }
        }

        [Fact]
        public void TrainingMode_ThrownSlowGrenade_SlowsTheDummyForItsHoldingTime_TheBioticWaveHealsTheHurtCaster()
        {
            using (var game = new GameSession())
            {
                game.ToTraining();
                XRootEntity me = XEntityController.Entity;
                XRootEntity dummy = XEntityManager.Instance._entityList.Single(e => e != me);
                // The slow grenade from its button, facing the dummy: held once the offline sender
                // answers the cast, thrown when let go; it lands a few metres ahead and its blast
                // runs the action's command on the enemies in its range, which the offline sender
                // turns into the buff.
                Assert.True(game.Run(() => XInputManager.Instance.inputMode == eInput_Mode.Normal));
                Assert.True(game.Run(() => Object.FindObjectOfType<XInputNormal>().enabled));
                game.Turn(1250, 1250, 800);
                game.Do("XUIIngameController.OnPressGear02");
                // Pressing the gear places its grenade as the only object in the gear socket while
                // the player holds the action.
                XGrenade grenade = me.gearSocket.Single().GetComponent<XGrenade>();
                Assert.True(me.isHoldAction);
                // Releasing gear button 0 throws the held grenade, and the cast is over by then.
                game.Do("XInputManager.CheckGearBtnRelease 0");
                Assert.True(grenade.startAction);
                Assert.False(me.castingAction.IsCasting);
                Assert.True(game.Run(() => dummy.BuffInterValueList.Count > 0, 10));
                // Every buff on the dummy must be the SPEED_CONTROL_01 slow, and the caster gets
                // none.
                Assert.All(dummy.BuffInterValueList, buff => Assert.True(buff.buffTable.CODE == BUFF_CODE.SPEED_CONTROL_01));
                Assert.Empty(me.BuffInterValueList);
                // Sixty frames later the slow still holds, and it must then wear off within the
                // next Run.
                game.Frames(60);
                Assert.NotEmpty(dummy.BuffInterValueList);
                Assert.True(game.Run(() => dummy.BuffInterValueList.Count == 0, 6));

                // The biotic wave (the development gear list's pick) heals the hurt caster by the
                // buff's 400.
                game.Do("XUIIngameController.debugGearPopupList01=BIOTIC_WAVE");
                // The heal is cast only once the new gear is in slot 0 and its cooldown has run
                // out.
                Assert.True(game.Run(() => me.gearTables[0].CODE == ITEM_CODE.BIOTIC_WAVE && me.actionCoolTime[0] <= 0));
                // HP is set 600 below MAXHP so that a 400 heal stays under the cap, which makes
                // the exact hp + 400 check possible.
                float hp = me.status.HP = me.status.MAXHP - 600;
                game.Do("XUIIngameController.OnPressGear01");
                game.Do("XInputManager.CheckGearBtnRelease 0");
                Assert.True(game.Run(() => me.status.HP != hp));
                Assert.Equal(hp + 400, me.status.HP);
            }
        }

        [Fact]
        public void DevelopmentCheats_AddGoldGemsAnItemAPresetABox_SetTheEloScore_AndStartMatching()
        {
            using (var game = GameSession.LoggedIn("Cheater"))
            {
                CGS_Packet.PKT_GS_C_GET_PLAYER_DATA me = XEntityManager.Instance.myInfo;
                // Gold and preset count are taken before the cheats, so the later increases of 500
                // gold and one preset can be checked.
                int gold = XEntityManager.Instance.Gold, presets = me.m_presetList.Count;
                BSM_Net_Sender sender = BSM_NetClient.Instance.Sender;

                // TRAVIS must be absent first, so finding it later shows OnClickCreateItem added
                // it.
                Assert.False(me.m_inventory.Exists(i => i.m_itemCode == ITEM_CODE.TRAVIS));
                game.Do("XUILobby.OnClickInventory");
                game.Do("XUIInventory.debugPopupList=TRAVIS");
                game.Do("XUIInventory.OnClickCreateItem");
                game.Do("XUIInventory.OnClickPresetSlotOpen");
                // Gold and gems, the elo score, a box and development matching have no screen
                // that sends them; they go through the client's senders and handlers.
                sender.Send_DEVELOPMENT_CHEAT_ADD_GOLD_GEM(500, 20);
                sender.Send_Develop_Cheat_Change_EloScore(1234);
                sender.Send_DEVELOPMENT_CHEAT_ADD_REWARD_BOX(REWARD_CODE.GOLD_REWARD);

                // One Run condition covers all four client-side changes together: gold, preset
                // count, the new item and the reward box.
                Assert.True(game.Run(() => XEntityManager.Instance.Gold == gold + 500 && me.m_presetList.Count == presets + 1
                    && me.m_inventory.Exists(i => i.m_itemCode == ITEM_CODE.TRAVIS)
                    && XUILobby.rewardBoxList.Exists(b => b.m_code == REWARD_CODE.GOLD_REWARD)));
                // The test server's own account must match the client: gold, presets, and the elo
                // score set by the cheat.
                Server.Account account = game.Server.State.FindByNickname("Cheater");
                Assert.Equal(gold + 500, account.Data.m_gold);
                Assert.Equal(presets + 1, account.Presets.Count);
                Assert.Equal(1234, account.EloScore);

                sender.Send_StartingDevelopMatching(GAME_TYPE.NORMAL, DEFINE_GAME_MODE.TDM, 2, MAP_CODE.GOMBAK);
                // Leaving INIT shows that the server acted on the development matching request.
                Assert.True(game.Run(() => account.MatchingState != MATCHING_STATE.INIT));
            }
        }

        [Fact]
        public void Effects_UnderTheFrameLoop_TurnActivateLaterGrowScaleInRangeAndFaceTheCamera()
        {
            using (var game = new GameSession())
            {
                game.ToLoginScreen();
                NcRotation spin = new GameObject("spin").AddComponent<NcRotation>();
                var later = new GameObject("later");
                var delayObject = new GameObject("delay");
                // The object is inactive while the component is added and set up. Unity runs Awake
                // and OnEnable only on activation, so they see m_fDelayTime and m_TargetObject
                // already set.
                delayObject.SetActive(false);
                NcDelayActive delay = delayObject.AddComponent<NcDelayActive>();
                delay.m_fDelayTime = 0.5f;
                delay.m_TargetObject = later;
                delayObject.SetActive(true);
                var scaled = new GameObject("scaled");
                // Same for RandomScale: its bounds are set before activation lets it pick a scale.
                scaled.SetActive(false);
                RandomScale scale = scaled.AddComponent<RandomScale>();
                scale.scaleMin = 2f;
                scale.scaleMax = 3f;
                scaled.SetActive(true);
                NCScaleTween grow = new GameObject("grow").AddComponent<NCScaleTween>();
                grow.EndScale = new Vector3(3f, 3f, 3f);
                grow.Duration = 1f;
                var board = new GameObject("board");
                board.transform.position = new Vector3(3f, 4f, 10f);
                // Billboard3D should turn this object toward Camera.main, which the last check
                // verifies.
                board.AddComponent<Billboard3D>();
                Assert.False(later.activeSelf);

                // Nine frames stay short of the 0.5 s delay and eighteen reach it, so the target
                // switches on between the two checks.
                game.Frames(9);
                Assert.False(later.activeSelf);
                game.Frames(9);

                Assert.True(later.activeSelf);
                // Once the delay component has activated its target, it is disabled.
                Assert.False(delay.enabled);
                Assert.InRange(spin.transform.eulerAngles.y, 180f, 240f);
                Assert.InRange(grow.transform.localScale.x, 2.1f, 2.3f);
                Assert.InRange(scaled.transform.localScale.x, 2f, 3f);
                // RandomScale gives x and z the same value, and x lies between its 2 and 3 bounds.
                Assert.Equal(scaled.transform.localScale.x, scaled.transform.localScale.z);
                Vector3 toCamera = (Camera.main.transform.position - board.transform.position).normalized;
                // A dot product above 0.999 leaves less than about 2.6 degrees between the board's
                // forward direction and the direction to the camera.
                Assert.True(Vector3.Dot(board.transform.forward, toCamera) > 0.999f);
            }
        }
    }
}
