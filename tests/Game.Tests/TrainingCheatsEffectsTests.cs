using System.Collections.Generic;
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
                game.ToLoginScreen();
                game.Do("XUILogin.mapSelectPopupList=GOMBAK_TRAINNING");
                game.Do("XUILogin.OnClickSingleMode");
                Assert.True(game.Run(() => XEntityManager.Instance.loadEntityComplete && XUIManager.Instance.GetUIUnit(UI_CODE.IngameController) != null));
                Assert.IsType<BSM_Net_Sender_OffLine>(BSM_NetClient.Instance.Sender);
                XRootEntity me = XEntityController.Entity;
                XRootEntity dummy = XEntityManager.Instance._entityList.Single(e => e != me);
                Assert.Contains("label_DummyLevel: 1", game.Screen());

                var hit = new PickObject(new ObjectInfo(OBJECT_TYPE.ACTOR, dummy.index), DAMAGE_TYPE.SHOT_BODY, 1, dummy.transform.position.ToVector3D(), Vector3.forward.ToVector3D(), HIT_TYPE.NONE);
                short damage = BSM_Net_Sender_OffLine.ServerDamage(me.transform.position, dummy.transform.position, me.m_WeaponTable, DAMAGE_TYPE.SHOT_BODY);
                BSM_NetClient.Instance.Sender.Send_Shot_Info(OBJECT_TYPE.ACTOR, me.index, me.m_WeaponTable.CODE, (byte)me.m_WeaponTable.LEVEL,
                    new List<PickObject> { hit }, me.transform.position, Vector3.forward);

                Assert.True(damage > 0);
                Assert.Equal(damage, XEntityManager.Instance.recordList[me.index].Damage);
                Assert.False(dummy.IsDead);
                Assert.True(dummy.status.HP >= 1);
            }
        }
    }
}
