/*
 * Sizes DATA to DEFINE_BUFF_TYPE.ENUM_MAX decimal entries, one per value.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
namespace TypeDefine
{
    public class DEFINE_BUFF_TYPE_DATA : BASE_VARIABLE
    {
        public DEFINE_BUFF_TYPE_DATA() { DATA = new decimal[DEFINE_BUFF_TYPE.ENUM_MAX]; }
    }

}
