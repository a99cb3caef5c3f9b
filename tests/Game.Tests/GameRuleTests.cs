/*
 * Tests Vector3D's hundredths-of-a-unit conversions and interpolation, and ServerDamage's falloff;
 * Gun and Damage fix every weapon stat but the two ranges, and place the target along x only.
 */
using GameDesignData;
using TypeDefine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Position rules of the moves (GameDesignDataExtend) and the offline sender's damage.
    /// </summary>
    public class GameRuleTests
    {
        [Fact]
        public void Vector3D_HoldsHundredthsOfAUnit_RoundedToTheNearest()
        {
            Vector3 unit = new Vector3D(250, -100, 1).ToVector3();
            Assert.Equal(2.5f, unit.x, 4);
            Assert.Equal(-1f, unit.y, 4);
            Assert.Equal(0.01f, unit.z, 4);
            // 1.234 gives 123.4, then 123, and -0.006 gives -0.6, then -1, so values round to the
            // nearest hundredth.
            Assert.Equal(new Vector3D(123, -1, 300), new Vector3(1.234f, -0.006f, 3f).ToVector3D());
        }

        [Fact]
        public void Lerp_TruncatesAndStopsAtItsEnds()
        {
            Vector3D a = new Vector3D(0, 0, 0), b = new Vector3D(100, -100, 7);
            // 7 × 0.5 = 3.5 becomes 3, and a t above 1 or below 0 is held at the ends.
            Assert.Equal(new Vector3D(50, -50, 3), a.Lerp(b, 0.5f));
            Assert.Equal(b, a.Lerp(b, 2f));
            Assert.Equal(a, a.Lerp(b, -1f));
        }

        [Fact]
        public void LerpAngle_TurnsTheShortWayAcross360()
        {
            // Turning from 350 to 10 degrees, halfway is 360 (36000) rather than 180, and the
            // result is not wrapped back to 0.
            Vector3D turned = new Vector3D(0, 35000, 0).LerpAngle(new Vector3D(0, 1000, 0), 0.5f);
            Assert.InRange(turned.m_y, 35999, 36001);
        }

        static ITEM_Table.Row Gun(short fullTo, short floorFrom)
        {
            return new ITEM_Table.Row { DAMAGE = 100, CHEST_DAMAGE = 150, HEADSHOT_DAMAGE = 300, DAMAGE_RATE = 50, DAMAGE_MAX_RANGE = fullTo, DAMAGE_MIN_RANGE = floorFrom };
        }

        static short Damage(ITEM_Table.Row gun, float distance, DAMAGE_TYPE type)
        {
            return BSM_Net_Sender_OffLine.ServerDamage(new Vector3(1, 2, 3), new Vector3(1 + distance, 2, 3), gun, type);
        }

        [Fact]
        public void ServerDamage_IsFullNearThenFallsLinearlyToTheRateShare()
        {
            ITEM_Table.Row gun = Gun(1000, 3000);
            Assert.Equal(100, Damage(gun, 5, DAMAGE_TYPE.SHOT_BODY));
            // Between the two ranges, damage lies between full and the 50% DAMAGE_RATE share: 82
            // of 100 on the body and 244 of 300 on the head at 20 units.
            Assert.Equal(82, Damage(gun, 20, DAMAGE_TYPE.SHOT_BODY));
            Assert.Equal(244, Damage(gun, 20, DAMAGE_TYPE.SHOT_HEAD));
            // At 40 units, past the far range, chest damage of 150 is halved to 75.
            Assert.Equal(75, Damage(gun, 40, DAMAGE_TYPE.SHOT_UPPER_BODY));
        }

        [Fact]
        public void ServerDamage_WithoutAFalloffBand_StepsDownPastTheRange()
        {
            ITEM_Table.Row gun = Gun(1000, 1000);
            Assert.Equal(100, Damage(gun, 10, DAMAGE_TYPE.SHOT_BODY));
            // With both ranges at 1000, a hit at 10 units still deals full damage, while one at
            // 10.5 deals half of the 300 headshot.
            Assert.Equal(150, Damage(gun, 10.5f, DAMAGE_TYPE.SHOT_HEAD));
        }
    }
}
