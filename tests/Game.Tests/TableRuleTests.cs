/*
 * Table-loading checks. Load wraps rows in a root element named after the table type, deserializes
 * it as XTableManager does and runs PostProcess, after which Get finds rows by their key fields.
 * The tests cover codes written by name or number, missing keys returning null, a repeated key
 * failing the load, ids above 32767, and time columns read as UTC in one accepted form.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GameDesignData;
using TalnoLia;
using TypeDefine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Tables read as XTableManager.InitTable reads them: XmlSerializer, then PostProcess.</summary>
    public class TableRuleTests
    {
        static T Load<T>(string rows) where T : XmlData
        {
            string root = typeof(T).Name;
            using (var reader = new StringReader("<" + root + ">" + rows + "</" + root + ">"))
            {
                T table = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                // PostProcess runs after deserialization, as in InitTable, and the key lookups
                // below rely on it.
                table.PostProcess();
                return table;
            }
        }

        [Fact]
        public void ItemTable_KeysRowsByCodeAndLevel_WithCodesByNameOrNumber()
        {
            // The third row gives its code as the number 5 and is found by Get(ITEM_CODE.AK47, 1),
            // so numeric and named codes land on the same key.
            var table = Load<ITEM_Table>(
                "<Row><CODE>ADAM</CODE><LEVEL>1</LEVEL><HP>1500</HP></Row>" +
                "<Row><CODE>ADAM</CODE><LEVEL>2</LEVEL><HP>1550</HP></Row>" +
                "<Row><CODE>5</CODE><LEVEL>1</LEVEL><GRADE>STAR_2</GRADE><HP>1</HP></Row>");

            Assert.Equal(1550, table.Get(ITEM_CODE.ADAM, 2).HP);
            Assert.Equal(1500, table.Get(ITEM_CODE.ADAM, 1).HP);
            Assert.Equal(ITEMGRADE_GRADE.STAR_2, (int)table.Get(ITEM_CODE.AK47, 1).GRADE);
            // A level or code with no row gives null, not an exception.
            Assert.Null(table.Get(ITEM_CODE.ADAM, 3));
            Assert.Null(table.Get(ITEM_CODE.AWP, 1));
        }

        [Fact]
        public void RepeatedKey_StopsTheLoad()
        {
            // Two rows with the same GRADE and LEVEL make the load throw ArgumentException instead
            // of keeping one of them.
            Assert.Throws<ArgumentException>(() => Load<ITEMGRADE_Table>(
                "<Row><GRADE>STAR_1</GRADE><LEVEL>2</LEVEL></Row><Row><GRADE>STAR_1</GRADE><LEVEL>2</LEVEL></Row>"));
        }

        [Fact]
        public void CommandTable_KeepsActionIdAndLevelApart_IdsAbove32767Included()
        {
            // Rows differ by ACTION, ID or LEVEL alone, such as FRAG_GRENADE id 1 level 2 against
            // id 2 level 1, so mixing up id and level would return the wrong EFFECT_VALUE. Id
            // 40000 is above 32767, the largest short.
            var table = Load<COMMAND_Table>(
                "<Row><ACTION>FRAG_GRENADE</ACTION><ID>1</ID><LEVEL>2</LEVEL><EFFECT_VALUE>12</EFFECT_VALUE></Row>" +
                "<Row><ACTION>FRAG_GRENADE</ACTION><ID>2</ID><LEVEL>1</LEVEL><EFFECT_VALUE>21</EFFECT_VALUE></Row>" +
                "<Row><ACTION>UAV</ACTION><ID>1</ID><LEVEL>2</LEVEL><EFFECT_VALUE>312</EFFECT_VALUE></Row>" +
                "<Row><ACTION>UAV</ACTION><ID>40000</ID><LEVEL>1</LEVEL><EFFECT_VALUE>400</EFFECT_VALUE></Row>");

            Assert.Equal(12, table.Get(ACTION_CODE.FRAG_GRENADE, 1, 2).EFFECT_VALUE);
            Assert.Equal(21, table.Get(ACTION_CODE.FRAG_GRENADE, 2, 1).EFFECT_VALUE);
            Assert.Equal(312, table.Get(ACTION_CODE.UAV, 1, 2).EFFECT_VALUE);
            Assert.Equal(400, table.Get(ACTION_CODE.UAV, 40000, 1).EFFECT_VALUE);
            Assert.Null(table.Get(ACTION_CODE.UAV, 1, 1));
        }

        [Fact]
        public void RewardTable_KeysByCodeAndSeasonGrade()
        {
            var table = Load<REWARD_Table>(
                "<Row><CODE>3</CODE><TYPE>BRONZE</TYPE></Row><Row><CODE>3</CODE><TYPE>SILVER_1</TYPE></Row>");
            Assert.Equal(SEASONGRADE_CODE.SILVER_1, (int)table.Get(3, SEASONGRADE_CODE.SILVER_1).TYPE);
            Assert.Null(table.Get(3, SEASONGRADE_CODE.SILVER_2));
        }

        [Fact]
        public void SeasonInfo_ReadsItsTimesAsUtc_AndRefusesAnotherForm()
        {
            // Times are written as year-month-day and hour:minute:second, and they must come back
            // with DateTimeKind.Utc and their seconds intact.
            var table = Load<SEASONINFO_Table>(
                "<Row><ID>2</ID><START_TIME>2026-07-01 09:00:00</START_TIME><END_TIME>2026-12-31 23:59:59</END_TIME></Row>");
            SEASONINFO_Table.Row row = table.Get(2);
            Assert.Equal(new DateTime(2026, 7, 1, 9, 0, 0, DateTimeKind.Utc), row.START_TIME);
            Assert.Equal(DateTimeKind.Utc, row.END_TIME.Kind);
            Assert.Equal(59, row.END_TIME.Second);
            Assert.Null(table.Get(1));

            // A date with slashes and no time is a different form, and the load must fail on it.
            Assert.ThrowsAny<Exception>(() => Load<SEASONINFO_Table>(
                "<Row><ID>1</ID><START_TIME>2026/07/01</START_TIME><END_TIME>2026-12-31 23:59:59</END_TIME></Row>"));
        }
    }
}
