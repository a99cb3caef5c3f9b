/*
 * Defines rewards per pair of REWARD_CODE and SEASONGRADE_CODE. Each row holds an open cost, money
 * and gem ranges, a gift type, a total box limit, up to four box groups with counts, an icon and a
 * use flag. PostProcess indexes List in Map by the code and grade pair, and Get returns the row
 * for an exact pair, or null. The REWARD_CODE values kept in BOXROTATION_Table.BOX_TYPE and
 * SEASONREWARD_Table.REWARD_TYPE are of the type Get takes as its first argument.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;
namespace GameDesignData
{
    public class REWARD_Table : XmlData
    {
        public REWARD_Table() { }
        [XmlElement("Row")]
        public List<Row> List 
        {
            get;
            set;
        }
        
        [XmlIgnore]
        public Dictionary<long, Row> Map
        {
            get;
            set;
        }
        public override void PostProcess()
        {
            Map = new Dictionary<long, Row>();
            foreach (var item in List)
            {
                // The second key part is the TYPE property, which holds a SEASONGRADE_CODE. Rows
                // that share a REWARD_CODE but have different grades can coexist; only an
                // identical code and grade pair throws ArgumentException.
                Map.Add(Utils.GetKey(((int)item.CODE), ((int)item.TYPE)), item);
            }
        }
        public Row Get(TypeDefine.REWARD_CODE CODE, TypeDefine.SEASONGRADE_CODE TYPE)
        {
            // No fallback grade is tried: if a code has rows for only some grades, Get with any
            // other grade returns null.
            long key = Utils.GetKey((int)CODE, (int)TYPE);

            return Map.ContainsKey(key) ? Map[key] : null;
        }
        public class Row
        {
            public Row() { }
            // CODE
            public TypeDefine.REWARD_CODE CODE
            {
                get;
                set;
            }
            // SEASONGRADE
            public TypeDefine.SEASONGRADE_CODE TYPE
            {
                get;
                set;
            }
            public string TEXT
            {
                get;
                set;
            }
            public short OPEN_SCENE_BOX
            {
                get;
                set;
            }
            public TypeDefine.REWARD_MODE MODE
            {
                get;
                set;
            }
            public int COLLECT_CONDITION
            {
                get;
                set;
            }
            public int TIME
            {
                get;
                set;
            }
            public short OPEN_COST
            {
                get;
                set;
            }
            public short MONEY_MIN
            {
                get;
                set;
            }
            public short MONEY_MAX
            {
                get;
                set;
            }
            public short GEM_MIN
            {
                get;
                set;
            }
            public short GEM_MAX
            {
                get;
                set;
            }
            // GIFT_TYPE
            public TypeDefine.DEFINE_PROB_TYPE GIFT_TYPE
            {
                get;
                set;
            }
            /// <summary>
            /// BOX_TOTAL_LIMIT is a separate short stored beside the four group counts; nothing in
            /// this table ties it to them.
            /// </summary>
            public short BOX_TOTAL_LIMIT
            {
                get;
                set;
            }
            // BOX_1_GROUP
            public TypeDefine.BOX_CODE BOX_1_GROUP
            {
                get;
                set;
            }
            /// <summary>
            /// Each BOX_n_GROUP holds a BOX_CODE, the type BOX_Table keys its rows by together with
            /// an ITEM_CODE, so a group's contents are looked up in BOX_Table, not here. Each
            /// BOX_n_COUNT is the short stored beside its group.
            /// </summary>
            public short BOX_1_COUNT
            {
                get;
                set;
            }
            // BOX_2_GROUP
            public TypeDefine.BOX_CODE BOX_2_GROUP
            {
                get;
                set;
            }
            public short BOX_2_COUNT
            {
                get;
                set;
            }
            // BOX_3_GROUP
            public TypeDefine.BOX_CODE BOX_3_GROUP
            {
                get;
                set;
            }
            public short BOX_3_COUNT
            {
                get;
                set;
            }
            // BOX_4_GROUP
            public TypeDefine.BOX_CODE BOX_4_GROUP
            {
                get;
                set;
            }
            public short BOX_4_COUNT
            {
                get;
                set;
            }
            // REWARD_BOX_ICON
            public TypeDefine.RESOURCE_CODE REWARD_BOX_ICON
            {
                get;
                set;
            }
            public byte REWARD_USE
            {
                get;
                set;
            }
        }
    }
} // end of namespace
